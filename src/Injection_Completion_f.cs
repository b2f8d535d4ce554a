/*
 * Handles an injection drop. A collision shows the complete injection object and hides its icon
 * and hint. Two public methods then play the injection sound and end the scene through
 * SceneEnded_Asf with a completion particle.
 */
using UnityEngine;

public class Injection_Completion_f : MonoBehaviour 
{
	public GameObject CompleteInjection;
	public GameObject Mid_Layer;
	public GameObject CompleteInjection_Icon;
	public GameObject CompleteInjection_Hint;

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
		CompleteInjection.SetActive(true);
		CompleteInjection_Icon.SetActive(false);	
		CompleteInjection_Hint.SetActive(false);
	}
	public void AfterAnim()
	{
		ProjectManager.PlaySound(SoundName.injection,false,0);
	}
		
	public void AfterAnim13()
	{
		// Needs a SceneEnded_Asf component on this same object.
		GetComponent<SceneEnded_Asf>().SceneEnd();
		ProjectManager.play_at_pos(Particle_name.Task_Complition,new Vector2(-2.5f,0));
	}
}
