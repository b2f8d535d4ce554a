/*
 * Handles a cotton drop. Any collision with this object plays the drop and cotton sounds, hides
 * the hint and the icon, and starts the cotton and medicine sprites and animations.
 */
using UnityEngine;

public class Cotton_Scripts_f : MonoBehaviour 
{
	public GameObject nextPacket;
	public GameObject currentPacket;
	public GameObject cotton;
	public GameObject cotton_icon;
	public GameObject medicien;
	public GameObject line;
	public GameObject indication;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnCollisionEnter2D(Collision2D col)
	{
		ProjectManager.PlaySound(SoundName.dragdrop,false,0);
		ProjectManager.PlaySound (SoundName.cotton, false, 0);
		indication.SetActive (false);
		cotton.GetComponent<SpriteRenderer> ().enabled = true;
		cotton.GetComponent<Animator> ().enabled = true;
		medicien.GetComponent<SpriteRenderer> ().enabled = true;
		medicien.GetComponent<Animator> ().enabled = true;
		cotton_icon.SetActive (false);
	}

	/// <summary>
	/// Finishes the step: plays the completion particle at (-2.5, 0), swaps this packet for the
	/// next, shows the line object and stops the cotton sound started on collision.
	/// </summary>
	void ForNextPacket() 
	{
		ProjectManager.play_at_pos(Particle_name.Task_Complition,new Vector2(-2.5f,0));
		nextPacket.SetActive (true); 
		currentPacket.SetActive (false); 
		line.SetActive (true);
		ProjectManager.StopSound (SoundName.cotton);
	}
}
