using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sits beside Injection_Completion_f and ends the scene when its last animation is over.
/// </summary>
public class SceneEnded_Asf : MonoBehaviour 
{
	public string nextScene;

	/// <summary>
	/// Waits 1.5 seconds so the completion sound and particle can play, then loads nextScene.
	/// </summary>
	public void SceneEnd ()
	{
		Invoke ("LoadNextScene", 1.5f);
	}

	void LoadNextScene ()
	{
		SceneManager.LoadScene (nextScene);
	}
}
