/*
 * Provides a reusable drop target. A collision shows an optional layer, reveals and animates Item,
 * and hides its icon and hint. After_Anim then swaps packets where they are set, stops both the
 * spray and the bandage sounds, and shows the completion particle.
 */
using UnityEngine;

public class Item_Script_f : MonoBehaviour 
{
	public GameObject Item;
	public GameObject Item_Icon;
	public GameObject Layer;
	public GameObject Hint_Item;
	public GameObject nextPacket;
	public GameObject currentPacket;
	void Start () 
	{

	}

	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		// Layer is optional, and so are the packets in After_Anim, but Item, Item_Icon and
		// Hint_Item must be assigned.
		if (Layer != null) 
		{
			Layer.SetActive (true);
		}

		ProjectManager.PlaySound(SoundName.dragdrop,false,0);

		Item.GetComponent<SpriteRenderer>().enabled=true;
		Item.GetComponent<Animator>().enabled=true;
		Item_Icon.SetActive(false);	
		Hint_Item.SetActive(false);

	}
	public void After_Anim()
	{
		if (nextPacket != null) {
			nextPacket.SetActive (true);
		}
		if (currentPacket != null) {
			currentPacket.SetActive (false);
		}
		ProjectManager.StopSound (SoundName.spray);
		ProjectManager.StopSound (SoundName.bandage);
		ProjectManager.play_at_pos(Particle_name.Task_Complition,new Vector2(-2.5f,0));
	
	}
}
