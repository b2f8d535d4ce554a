/*
 * Implements a cutter tool. It becomes visible when something collides with it, and it can then be
 * dragged only leftward along its row. When it reaches x = -2.82, the step finishes: the cutter
 * and the marker line are hidden and the next packet replaces the current one. Pressing the cutter
 * shows the first skin layer, and the cut sound is played on drag frames and stopped on release.
 */
using UnityEngine;

public class Drag_Cutter_f : MonoBehaviour 
{
	public GameObject Cutter_icon;
	public GameObject Cutter;
	public GameObject indication;
	public GameObject indication1;
	public GameObject Current_Packet;
	public GameObject Next_Packet;
	public GameObject Marker_line_Packet;
	public GameObject first_layer_Packet;
	public GameObject blood_layer_Packet;

	private Vector2 offset;
	private float x;
	private float y;
	private float z;
	public float moveAway=1.5f;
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
		ProjectManager.PlaySound (SoundName.skin_cut, false, 0);

		Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos);
		// Clamp's upper bound is the current x, so the cutter can only move left or stay put, and
		// y never changes. Example: at x = 0 with the pointer at -5, the result is -2.82.
		transform.position =  new Vector2(Mathf.Clamp((objPos.x + offset.x), -2.82f, transform.position.x), transform.position.y);
		// Exact float equality works because Clamp returns the -2.82 bound itself; the block then
		// runs again on every later drag frame.
		if(transform.position.x == -2.82f)
		{
			Cutter.GetComponent<SpriteRenderer>().enabled = false;
			Marker_line_Packet.SetActive(false);
			Current_Packet.SetActive(false);
			Next_Packet.SetActive(true);
			ProjectManager.play_at_pos(Particle_name.Task_Complition,new Vector2(-2.5f,0));

		}


	}
	void OnMouseDown()
	{

		// Pointer-to-object offset with y raised by moveAway; only offset.x is used while
		// dragging.
		offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x,
		                     gameObject.transform.position.y + moveAway -Utility.getPositionVector2().y);
		first_layer_Packet.SetActive (true);
	}

	void OnMouseUp()
	{	
		ProjectManager.StopSound (SoundName.skin_cut);
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		ProjectManager.PlaySound (SoundName.dragdrop, false, 0);
		Cutter_icon.GetComponent<SpriteRenderer> ().enabled = false;
		Cutter.GetComponent<SpriteRenderer> ().enabled = true;
		// indication is tested through Unity's implicit bool, so both hints must be assigned for
		// the swap to happen.
		if (indication && indication1 != null) {
			indication1.SetActive (false);
			indication.SetActive (true);
		}
	}
			
}
