using UnityEngine;

public static class Utility 
{
	/// <summary>
	/// True on the frame the left button goes down with the pointer inside the collider; a
	/// disabled collider overlaps no point, so it is never clicked.
	/// </summary>
	public static bool isClicked_2D (Collider2D collider)
	{
		return Input.GetMouseButtonDown (0) && collider.OverlapPoint (getPositionVector2 ());
	}

	public static Vector2 getPositionVector2 ()
	{
		return Camera.main.ScreenToWorldPoint (Input.mousePosition);
	}
}
