/*
 * Implements a generic drag. On press, the object follows the pointer, shows optional hint and
 * particle objects, and plays a particle system. On release, it snaps back to its start position
 * and hides them. Except for the particle system calls, press, drag and release do nothing while
 * Time.timeScale is 0.
 */
using UnityEngine;

public class Drag_object : MonoBehaviour {

	public GameObject HintObject;
	public GameObject Partical;
	private Vector2 offset;
	public GameObject particles;
	private float x;
	private float y;
	private float z;
	public float moveAway=1.5f;
	float distance = 10;
	Vector3 initialPos = (new Vector3(0,0,0));

	void Start()
	{
		// Captured once, so every release returns the object to where it was at Start, however
		// many drags came before.
		initialPos = gameObject.transform.position;
	}

	void OnMouseDrag()
	{if (Time.timeScale != 0) 
		{
			
			Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, distance);

			Vector3 objPos = Camera.main.ScreenToWorldPoint (mousePos);
			transform.position = new Vector2 ((objPos.x + offset.x), (objPos.y + offset.y));
		}
	}


	void OnMouseUp()
	{
		if (Time.timeScale != 0) 
		{
			transform.position = initialPos;
			if(HintObject != null)
			{
				HintObject.SetActive (false);
			}
			if(Partical != null)
			{
				Partical.SetActive (false);
			}
		}
		// Outside the timeScale check, so the particles stop even while time is frozen; particles
		// must be assigned.
		particles.GetComponent<ParticleSystem>().Stop();
	}

	void OnMouseDown()
	{
		if (Time.timeScale != 0) 
		{
			ProjectManager.PlaySound (SoundName.buttonpress,false,0);

			// moveAway lifts the object above the pointer. Example: with moveAway 1.5 and a press
			// on the object's centre, dragging keeps it 1.5 units above the pointer.
			offset = new Vector2 (gameObject.transform.position.x - Utility.getPositionVector2 ().x,
			                     gameObject.transform.position.y + moveAway - Utility.getPositionVector2 ().y);
			if (HintObject != null) {
				HintObject.SetActive (true);
			}
			if (Partical != null) {
				Partical.SetActive (true);
			}
		}
		particles.GetComponent<ParticleSystem>().Play();

	}
}
