/*
 * Moves a chained medicine task on by one step when this object's 2D collider is hit. It hides the
 * current medicine, indicator and collider. It then enables the next indicator and collider, makes
 * the next medicine's Image a raycast target, and shows a linked item. An instance marked
 * lastMedicine then waits 1.5 seconds and loads the "CheckUp" scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CollisionDetectionForMedicine : MonoBehaviour
{
    public GameObject currentMedicine;

    public GameObject currentIndicator;

    public GameObject nextMedicine;

    public GameObject nextIndicator;

    public GameObject currentCollider;

    public GameObject nextCollider;

    public GameObject currentItemToBeActivated;

    public bool lastMedicine;

    private int mednumber;

    private void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// Any 2D collision triggers the step; the other object is not checked.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other)
    {
        ProjectManager.PlaySound(SoundName.dragdrop, false, 0f);
        ProjectManager.playparticles(Particle_name.Task_Complition);
        Debug.Log("Collision is Detected");
        this.currentMedicine.SetActive(false);
        this.currentIndicator.SetActive(false);
        this.nextIndicator.SetActive(true);
        // With raycastTarget on, the next medicine's UI Image can receive pointer events.
        this.nextMedicine.GetComponent<Image>().raycastTarget = true;
        this.nextCollider.SetActive(true);
        this.currentCollider.SetActive(false);
        this.currentItemToBeActivated.SetActive(true);
        if (this.lastMedicine)
        {
            GameObject.FindGameObjectWithTag("med6");
            Debug.Log("Last Medicine is Checked");
            base.StartCoroutine(this.waitandLoadNextLevel());
        }
    }

    /// <summary>
    /// The coroutine runs on this component, so it stops if this GameObject is deactivated before
    /// the 1.5 seconds pass.
    /// </summary>
    private IEnumerator waitandLoadNextLevel()
    {
        yield return new WaitForSeconds(1.5f);
        SceneManager.LoadScene("CheckUp");
    }
}
