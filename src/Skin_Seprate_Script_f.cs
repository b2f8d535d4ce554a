/*
 * Runs a two-tool skin-removal step. The msg string selects an instance's role, "tool" or "tool1",
 * and both roles share the same references. Dropping a tool reveals its sprite and hint, and
 * clicking the tool starts the layer and tool animations. packet_tool re-enables the icon and
 * tool1's collider so the second tool can be used. packet_tool1 finishes the step by swapping
 * packets.
 */
using UnityEngine;

public class Skin_Seprate_Script_f : MonoBehaviour 
{
	public GameObject Current_Packet;
	public GameObject Next_Packet;
	public GameObject Skin_S_T;
	public GameObject Skin_S_T1;
	public GameObject Skin_S_T_icon;
	public GameObject first_layer;
	public GameObject first_layer_left;
	public GameObject Indicator8;
	public GameObject Indicator9;

	public string msg;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (Utility.isClicked_2D (GetComponent<BoxCollider2D> ()))
		 {
		
			// Any msg other than these two values makes both clicks and collisions do nothing.
			if (msg == "tool") 
			{
				ProjectManager.PlaySound(SoundName.remove_layer,false,0);
				first_layer.GetComponent<Animator>().enabled = true;
				Skin_S_T.GetComponent<Animator>().enabled = true;
				// Disabling the collider stops a second click from restarting the tool animation.
				Skin_S_T.GetComponent<BoxCollider2D>().enabled = false;
			}
			if (msg == "tool1") 
			{
				ProjectManager.PlaySound(SoundName.remove_layer,false,0);

				first_layer_left.GetComponent<Animator>().enabled = true;
				Skin_S_T1.GetComponent<Animator>().enabled = true;
			}
		}
	}
	void OnCollisionEnter2D(Collision2D col)
	{
		if(msg == "tool")
		{
			Skin_S_T.GetComponent<SpriteRenderer>().enabled = true;
			Indicator8.SetActive(true);
			ProjectManager.PlaySound (SoundName.dragdrop, false, 0);
			// For "tool" the icon is only hidden and made unclickable, because packet_tool turns
			// it back on for the second tool.
			Skin_S_T_icon.GetComponent<BoxCollider2D>().enabled = false;
			Skin_S_T_icon.GetComponent<SpriteRenderer>().enabled = false;
		}
		if(msg=="tool1")
		{
			Skin_S_T1.GetComponent<SpriteRenderer>().enabled = true;
			ProjectManager.PlaySound (SoundName.dragdrop, false, 0);
			Skin_S_T_icon.SetActive(false);
			// Indicator8 is optional only here; the "tool" branch and packet_tool use it
			// unchecked.
			if(Indicator8 != null)
				Indicator8.SetActive(false);

			Indicator9.SetActive(true);
		}
	}
	public void packet_tool()
	{
		Skin_S_T_icon.GetComponent<BoxCollider2D>().enabled = true;
		Skin_S_T_icon.GetComponent<SpriteRenderer>().enabled = true;
		Skin_S_T1.GetComponent<BoxCollider2D>().enabled = true;
		Skin_S_T.GetComponent<SpriteRenderer>().enabled = false;
		Indicator8.SetActive(false);
		ProjectManager.StopSound(SoundName.remove_layer);
	}
	/// <summary>
	/// Final stage: hides tool1 and its hint, stops the layer sound and swaps packets with a
	/// completion particle.
	/// </summary>
	public void packet_tool1()
	{
		
			Skin_S_T1.GetComponent<BoxCollider2D>().enabled = false;
			Skin_S_T1.GetComponent<SpriteRenderer>().enabled = false;
			Indicator9.SetActive(false);
			ProjectManager.StopSound (SoundName.remove_layer);
			Current_Packet.SetActive (false);
			
		
			Next_Packet.SetActive(true);
		ProjectManager.play_at_pos(Particle_name.Task_Complition,new Vector2(-2.5f,0));
	}
}
