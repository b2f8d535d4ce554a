using UnityEngine;

/// <summary>
/// One in the scene: plays the game's sounds by SoundName and its particles by Particle_name.
/// </summary>
public class ProjectManager : MonoBehaviour 
{
	public static ProjectManager instance;
	public AudioSource[] sounds;
	public GameObject[] particles;

	void Awake () 
	{
		instance = this;
	}

	/// <summary>
	/// A sound that is already playing is left alone, so a call on every drag frame does not
	/// restart it.
	/// </summary>
	public static void PlaySound (SoundName name, bool loop, float delay)
	{
		AudioSource sound = instance.sounds [(int)name];
		if (!sound.isPlaying) 
		{
			sound.loop = loop;
			sound.PlayDelayed (delay);
		}
	}

	public static void StopSound (SoundName name)
	{
		instance.sounds [(int)name].Stop ();
	}

	public static void play_at_pos (Particle_name name, Vector2 position)
	{
		instance.particles [(int)name].transform.position = position;
		playparticles (name);
	}

	public static void playparticles (Particle_name name)
	{
		GameObject particle = instance.particles [(int)name];
		particle.SetActive (true);
		particle.GetComponent<ParticleSystem> ().Play ();
	}
}
