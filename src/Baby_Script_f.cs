/*
 * Drives a birth step. A click on this object's 2D box collider reveals boy or girl sprites, plays
 * matching sounds and, after timed Invoke delays, swaps the current packet for the next one. The
 * PlayerPrefs string "baby" picks the path. "triplet" chains boyIsComingOut into GirlComingOut,
 * "twin" goes straight to GirlComingOut, and any other value picks a single baby by a random
 * number. The static number is shared across instances, so an instance with AsfScene set shows the
 * baby rolled by an earlier click.
 */
using UnityEngine;

public class Baby_Script_f : MonoBehaviour 
{
	public GameObject nextPacket;
	public GameObject currentPacket;

	int clicks;
	public GameObject boy;
	public GameObject girl;
	public bool AsfScene;
	/// <summary>
	/// Static, so a value rolled by one instance's click is read by another instance's Start;
	/// before any click it is 0, which is even and picks the boy.
	/// </summary>
	static int number;

	public GameObject boy2;

	public GameObject stitches_layer;


	// Use this for initialization
	void Start () 
	{
		clicks = 0;

		if (AsfScene) 
		{
			if (number % 2 == 0) 
			{
				boy.SetActive (true);
			} 
			else 
			{
				girl.SetActive (true);
			}
		}
	}


	// Update is called once per frame
	void Update () 
	{
		// AsfScene also acts as a done flag here: once it is true, further clicks on this instance
		// are ignored.
		if (Utility.isClicked_2D (GetComponent<BoxCollider2D> ()) && AsfScene == false) 
		{
			// Integer Range excludes the upper bound, giving 0 to 9; the five even values mean
			// boy.
			number = Random.Range (0, 10);	
			clicks++;

			Debug.Log ("click" + clicks);


			if (PlayerPrefs.GetString ("baby") == "triplet") 
			{
				ProjectManager.PlaySound (SoundName.baby_crying, false, 0);
			
				ProjectManager.PlaySound (SoundName.triplet, false, 0);
				boy.GetComponent<SpriteRenderer>().enabled = true;
				boy.GetComponent<Animator>().enabled = true;
				Invoke ("boyIsComingOut", 1.5f);

				// Each click replays the boy-then-girl chain; clicks 1 and 2 leave input open, and
				// click 3 closes it.
				if(clicks==3)
				{
					AsfScene = true;
				}
			}
			else if(PlayerPrefs.GetString("baby")=="twin")
			{
				ProjectManager.PlaySound (SoundName.baby_crying, false, 0);
				ProjectManager.PlaySound (SoundName.its_twin, false, 0);
				boy.GetComponent<SpriteRenderer>().enabled = true;
				boy.GetComponent<Animator>().enabled = true;
				Invoke ("GirlComingOut", 1.5f);
				// Twins close input on the second click, one click earlier than triplets.
				if(clicks==2)
				{
					AsfScene = true;
				}
			}
			else
			{
						if (number % 2 == 0) 
			{	
				
				ProjectManager.PlaySound (SoundName.baby_crying, false, 0);
				ProjectManager.PlaySound (SoundName.its_a_boy, false, 0);

				boy.GetComponent<Animator>().enabled = true;
				boy.GetComponent<SpriteRenderer>().enabled = true;
				Invoke ("Next_packet", 2.5f);
				AsfScene = true;

			} 
			else 
			{
				ProjectManager.PlaySound (SoundName.baby_crying, false, 0);
				ProjectManager.PlaySound (SoundName.its_a_girl, false, 0);

				girl.GetComponent<SpriteRenderer> ().enabled = true;
				girl.GetComponent<Animator>().enabled = true;
				// Hides the boy so that only the girl shows, even if an earlier state left the
				// boy's sprite on.
				boy.GetComponent<SpriteRenderer> ().enabled = false;
				AsfScene = true;
				Invoke ("Next_packet", 2.5f);

			}
			}
		}
	}
		/// <summary>
		/// Last reveal of the twin and triplet chains: hides both boy sprites, shows and animates
		/// the girl, and advances the packet 2.5 s later.
		/// </summary>
		void GirlComingOut()
		{
		boy2.GetComponent<SpriteRenderer> ().enabled = false;
		boy2.GetComponent<Animator> ().enabled = false;
		boy.GetComponent<SpriteRenderer> ().enabled = false;
		boy.GetComponent<Animator> ().enabled = false;

		girl.GetComponent<Animator> ().enabled = true;
		girl.GetComponent<SpriteRenderer> ().enabled = true;
		boy.GetComponent<SpriteRenderer> ().enabled = false;
		Invoke ("Next_packet", 2.5f);
		}

		/// <summary>
		/// Ends the step by showing the next packet and the stitches layer, hiding this packet and
		/// stopping the crying sound started by the reveals.
		/// </summary>
		void Next_packet()
		{
		nextPacket.SetActive(true);
		currentPacket.SetActive (false);
		stitches_layer.SetActive (true);
		ProjectManager.StopSound (SoundName.baby_crying);
		}
	

	/// <summary>
	/// Triplet middle stage, 1.5 s after the click: swaps the first boy for boy2 and calls
	/// GirlComingOut 1.5 s later, so the girl appears about 3 s after the click.
	/// </summary>
	void boyIsComingOut()
	{
		boy.GetComponent<SpriteRenderer> ().enabled = false;
		boy.GetComponent<Animator> ().enabled = false;
		ProjectManager.PlaySound (SoundName.baby_crying, false, 0);
		ProjectManager.PlaySound (SoundName.its_a_boy, false, 0);

		boy2.GetComponent<SpriteRenderer> ().enabled = true;
		boy2.GetComponent<Animator> ().enabled = true;

		Invoke ("GirlComingOut",1.5f);

	}
}
