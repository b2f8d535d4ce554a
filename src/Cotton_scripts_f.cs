/*
 * Runs a cotton step in two stages. A collision hides the icon and hint, shows the cotton tool and
 * starts its Animator, and shows the medicine. AfterAnimation must then be called from outside to
 * stop the cotton sound and swap the current packet for the next.
 */
using UnityEngine;

public class Cotton_scripts_f : MonoBehaviour
{
    public GameObject Cotton_tool;

    public GameObject Cotton_Icon;

    public GameObject Cotton_medicine;

    public GameObject Cotton_Hint;

    public GameObject NextPacket;

    public GameObject CurrentPacket;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D col)
    {
        ProjectManager.PlaySound(SoundName.dragdrop,false,0f);
        ProjectManager.PlaySound(SoundName.cotton,false,0f);
        this.Cotton_Icon.SetActive(false);
        // The tool is shown by enabling its renderer and Animator, not by activating its
        // GameObject.
        this.Cotton_tool.GetComponent<SpriteRenderer>().enabled = true;
        this.Cotton_tool.GetComponent<Animator>().enabled = true;
        this.Cotton_medicine.SetActive(true);
        this.Cotton_Hint.SetActive(false);
    }
    public void AfterAnimation()
    {
        ProjectManager.StopSound(SoundName.cotton);
        this.NextPacket.SetActive(true);
        this.CurrentPacket.SetActive(false);

    }

}
