/*
 * Handles a layer swap. A click on its box collider hides Layer1, shows Layer2, shows Layer3 and
 * the next packet when they are set, hides the current packet if set, and plays the puch sound.
 */
using UnityEngine;

public class Second_layer_Script_f : MonoBehaviour 
{
	public GameObject Layer1;
	public GameObject Layer2;
	public GameObject Layer3;
	public GameObject nextPacket;
	public GameObject currentPacket;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Utility.isClicked_2D (GetComponent<BoxCollider2D> ())) 
		{
			Layer1.SetActive (false);
			Layer2.SetActive (true);
			if (Layer3 != null) {Layer3.SetActive (true); }
			if (nextPacket != null) {nextPacket.SetActive (true);}
			if (currentPacket != null) {currentPacket.SetActive (false);}
			ProjectManager.PlaySound (SoundName.puch, false, 0);
		}
	}
}
