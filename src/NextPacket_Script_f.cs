/*
 * Acts as a continue button. A click on its 2D box collider shows the completion particle, plays a
 * press sound, optionally shows Indication and hides skinLayer, and swaps the current packet for
 * the next one.
 */
using UnityEngine;

public class NextPacket_Script_f : MonoBehaviour 
{
	public GameObject nextPacket;
	public GameObject currentPacket;
	public GameObject skinLayer;
	public GameObject Indication;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Clicks are polled in Update, and the object needs a BoxCollider2D.
		if (Utility.isClicked_2D (GetComponent<BoxCollider2D> ())) 
		{
			ProjectManager.play_at_pos(Particle_name.Task_Complition,new Vector2(-2.5f,0));
			ProjectManager.PlaySound (SoundName.buttonpress, false, 0);
			if (Indication != null) {
				Indication.SetActive (true); 
			}
			nextPacket.SetActive (true); 
			currentPacket.SetActive (false);
			if (skinLayer != null) {
				skinLayer.SetActive (false);
			}
		} 
	}
}
