using UnityEngine;

/// <summary>
/// Holds the Vungle placement that ChartBoostGeneric plays, and lets the game go on when a Vungle
/// ad ends: ChartBoostGeneric freezes and mutes the game while one plays.
/// </summary>
public class VungleScript : MonoBehaviour 
{
	/// <summary>
	/// A placeholder: the game's own placement id from Vungle goes here.
	/// </summary>
	public static string vunglePlacementID = "PLACEMENT_ID";

	void OnEnable () 
	{
		Vungle.onAdEnd += AdEnded;
	}

	void OnDisable () 
	{
		Vungle.onAdEnd -= AdEnded;
	}

	void AdEnded (string placementID)
	{
		Time.timeScale = 1;
		AudioListener.volume = 1;
	}
}
