/*
 * Selects one item from a group. A click on this object's 2D collider (polled in Update) or an
 * OnClick message hides the other items in otherItems and shows MainItem. It also sets the
 * colliders and visibility of the shared BackButton and dressBtn objects. The static
 * isClickAvailble is shared by all instances, so with LockOther set, one selection blocks every
 * instance until some Start sets it back to true. A coroutine shows dressBtn for 3 s after each 10
 * s wait; ActiveDressUpScroller(0) restarts it, and the other indices stop it.
 */
using UnityEngine;
using System.Collections;

public class mainWorking : MonoBehaviour
{	
	public GameObject MainItem;
	public GameObject[] otherItems;
	/// <summary>
	/// Static: one flag for all instances, so any instance's Start or selection changes it for the
	/// rest.
	/// </summary>
	public static bool isClickAvailble;
	public bool ExtraButtons;
	public GameObject dressUpRef;
	public GameObject eatableObject;
	public bool LockOther=true;
	public GameObject diaperIndi;

	// Use this for initialization
	void Start ()
	{
		isClickAvailble = true;
		// Started by name so that StopCoroutine("DressUpButton") can stop it later.
		StartCoroutine ("DressUpButton");
	}
	
	// Update is called once per frame
	void Update ()
	{
			if(isClickAvailble == true && Time.timeScale !=0 )
			{
				if(Utility.isClicked_2D(GetComponent<Collider2D>()))
				{
					// Index 0 enables BackButton's collider, hides dressUpRef and eatableObject,
					// and restarts the blink; ExtraButtons below then decides the final button
					// state.
					ActiveDressUpScroller(0);

                    foreach (var item in otherItems)
                    {
                        // MainItem may also be listed in otherItems; it is skipped here and
                        // activated afterwards.
                        if (MainItem != item) 
						{	
							item.SetActive(false);
		   			    }
                    }
                    MainItem.SetActive (true);
					if(LockOther)
						isClickAvailble = false;

					// With ExtraButtons, both buttons are disabled, overriding the BackButton
					// enable just done; otherwise both are enabled. Either way, the restarted
					// blink coroutine still shows dressBtn 10 s later.
					if(ExtraButtons)
					{
						if(iCanFindThisObject("BackButton"))
						{
							// GameObject.Find returns only active objects, so an inactive button
							// is left untouched.
							GameObject.Find ("BackButton").transform.GetComponent<BoxCollider>().enabled=false;
						}
							if(iCanFindThisObject("dressBtn"))
							{
								GameObject.Find ("dressBtn").GetComponent<SpriteRenderer>().enabled=false;
								GameObject.Find ("dressBtn").GetComponent<BoxCollider>().enabled=false;
							}
					}
					else
					{
						if(iCanFindThisObject("BackButton"))
						{
							GameObject.Find ("BackButton").transform.GetComponent<BoxCollider>().enabled=true;
						}
						if(iCanFindThisObject("dressBtn"))
						{
                                GameObject.Find("dressBtn").GetComponent<SpriteRenderer>().enabled =true;
                                GameObject.Find("dressBtn").GetComponent<BoxCollider>().enabled =true;
						}
					}
				}
			}
	}

	/// <summary>
	/// Same selection as the Update click path. diaperIndi is hidden even when the click is
	/// refused, and it must be assigned.
	/// </summary>
	void OnClick()
	{
        diaperIndi.SetActive(false);
        if (isClickAvailble == true && Time.timeScale !=0)
		{
			ActiveDressUpScroller(0);
            foreach (var item in otherItems)
            {
                if (MainItem != item)
                {
                    item.SetActive(false);
                }
            }

			MainItem.SetActive (true);
			if(LockOther)
				isClickAvailble = false;
			if(ExtraButtons)
			{
				if(iCanFindThisObject("BackButton"))
				{
					GameObject.Find ("BackButton").transform.GetComponent<BoxCollider>().enabled=false;
				}
				if(iCanFindThisObject("dressBtn"))
				{
					GameObject.Find ("dressBtn").GetComponent<SpriteRenderer>().enabled=false;
					GameObject.Find ("dressBtn").GetComponent<BoxCollider>().enabled=false;
				}
			}
			else
			{
				if(iCanFindThisObject("BackButton"))
				{
					GameObject.Find ("BackButton").transform.GetComponent<BoxCollider>().enabled=true;
				}
				if(iCanFindThisObject("dressBtn"))
				{
					GameObject.Find ("dressBtn").GetComponent<SpriteRenderer>().enabled=true;
					GameObject.Find ("dressBtn").GetComponent<BoxCollider>().enabled=true;
				}
			}
		}
	}
	/// <summary>
	/// Checks for dressBtn once; if it is absent, the coroutine ends at once. Otherwise it loops
	/// forever in 13 s cycles: a 10 s wait, dressBtn shown for 3 s, then hidden. Each step finds
	/// the button again by name.
	/// </summary>
	IEnumerator  DressUpButton ()
	{	if(iCanFindThisObject("dressBtn"))
		{


			while (true)
			{
			// WaitForSeconds uses scaled time, so the cycle freezes while Time.timeScale is 0.
			yield return new WaitForSeconds (10f);
            GameObject.Find("dressBtn").GetComponent<SpriteRenderer>().enabled =true;
            GameObject.Find("dressBtn").GetComponent<BoxCollider>().enabled =true;
			yield return new WaitForSeconds (3f);
			 GameObject.Find ("dressBtn").GetComponent<SpriteRenderer>().enabled=false;
			GameObject.Find ("dressBtn").GetComponent<BoxCollider>().enabled=false;
		}
	}
	}

	/// <summary>
	/// Index 0 is the normal state with the blink running, 2 shows the eatable object, and any
	/// other value shows the dress-up object. Both non-zero branches hide both buttons and stop the
	/// blink.
	/// </summary>
	public void ActiveDressUpScroller(int index)
	{
		if(index==0)
		{
			if(iCanFindThisObject("BackButton"))
			{
				GameObject.Find ("BackButton").transform.GetComponent<BoxCollider>().enabled=true;
			}
			if (dressUpRef != null) {
				dressUpRef.SetActive (false);
			}
			if(eatableObject != null)
			{
				eatableObject.SetActive(false);
			}
			StopCoroutine ("DressUpButton");
			StartCoroutine ("DressUpButton");

		}
		else if(index == 2)
		{
			if(iCanFindThisObject("BackButton"))
			{
				GameObject.Find ("BackButton").transform.GetComponent<BoxCollider>().enabled=false;
			}
			if(iCanFindThisObject("dressBtn"))
			{
				GameObject.Find ("dressBtn").GetComponent<SpriteRenderer>().enabled=false;
				GameObject.Find ("dressBtn").GetComponent<BoxCollider>().enabled=false;
			}
			
			StopCoroutine ("DressUpButton");
			if (eatableObject != null) 
			{
				eatableObject.SetActive (true);
				// dressUpRef is used unchecked here, so it must be set whenever eatableObject is;
				// the other branch has the reverse requirement.
				dressUpRef.SetActive (false);
			}
		}
		else
		{
			if(iCanFindThisObject("BackButton"))
			{
				GameObject.Find ("BackButton").transform.GetComponent<BoxCollider>().enabled=false;
			}
			if(iCanFindThisObject("dressBtn"))
			{
				GameObject.Find ("dressBtn").GetComponent<SpriteRenderer>().enabled=false;
				GameObject.Find ("dressBtn").GetComponent<BoxCollider>().enabled=false;
			}
			StopCoroutine ("DressUpButton");
			if (dressUpRef != null) 
			{
				dressUpRef.SetActive (true);
				eatableObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// True when an active object with this name exists; callers then call Find again to use it.
	/// </summary>
	bool iCanFindThisObject(string nameOfObjToFind)
	{
		if(GameObject.Find (nameOfObjToFind) != null)
		{
			return true;
		}
		return false;
	}
}
