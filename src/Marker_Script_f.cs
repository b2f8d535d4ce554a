/*
 * Implements a marker tool. It is the mirror of the cutter: it appears when something collides
 * with it, and it can be dragged only rightward along its row. When it reaches x = 2.4, it hides
 * itself and swaps the current packet for the next, with a completion particle. The marker sound
 * is played on drag frames and stopped on release.
 */
using UnityEngine;

public class Marker_Script_f : MonoBehaviour 
{
	public float moveAway;
	public GameObject Marker_icon;
	public GameObject Marker;
	public GameObject Current_Packet;
	public GameObject Next_Packet;

	private Vector2 offset;
	public GameObject indication;
	private float x;
	private float y;
	private float z;
	float distance = 10;
	Vector3 initialPos = (new Vector3(0,0,0));
	// Use this for initialization
	void Start () 
	{
		initialPos = gameObject.transform.position;
	}
	
	void OnMouseDrag()
	{
		Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
		// PlaySound runs on every drag frame, not only when the drag starts.
		ProjectManager.PlaySound (SoundName.marker, false, 0);

		Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos);
		// Clamp's lower bound is the current x, so the marker only moves right, capped at 2.4, and
		// y stays fixed. Example: at x 1.0 with the pointer at 3.0, the result is 2.4.
		transform.position =  new Vector2(Mathf.Clamp((objPos.x + offset.x), transform.position.x, 2.4f), transform.position.y);
		// Exact equality holds because Clamp returns the 2.4 bound itself once the pointer passes
		// it.
		if(transform.position.x  == 2.4f)
		{
			Marker.GetComponent<SpriteRenderer>().enabled = false;
			Current_Packet.SetActive(false);
			Next_Packet.SetActive(true);
			ProjectManager.play_at_pos(Particle_name.Task_Complition,new Vector2(-2.5f,0));
		}

	}
	void OnMouseDown()
	{
		// Only offset.x is used in the drag; moveAway is 0 here unless it is set in the Inspector.
		offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x,
		                     gameObject.transform.position.y + moveAway -Utility.getPositionVector2().y);
		
		
	}

	void OnMouseUp()
	{	
		ProjectManager.StopSound (SoundName.marker);
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		ProjectManager.PlaySound (SoundName.dragdrop, false, 0);
		Marker_icon.GetComponent<SpriteRenderer> ().enabled = false;
		Marker.GetComponent<SpriteRenderer> ().enabled = true;
		indication.SetActive (false);
	}
}
