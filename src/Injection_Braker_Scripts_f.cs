/*
 * Runs an injection-breaking step in two stages. A collision hides the hint and icon and shows the
 * breaker tool, starting its Animator. After_Animation then shows and animates the top part and
 * shows the broken injection. It also hides the injection icon, swaps the current packet for the
 * next, and plays a sound and particles.
 */
using UnityEngine;

public class Injection_Braker_Scripts_f : MonoBehaviour
{

    public GameObject Braker_Tool;
    public GameObject Braker_Icon;
    public GameObject Brake_topPart;
    public GameObject injection_Icon;
    public GameObject Brake_Injection;
    public GameObject Braker_Tool_Hint;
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
        Braker_Tool_Hint.SetActive(false);
        Braker_Icon.SetActive(false);
        Braker_Tool.GetComponent<SpriteRenderer>().enabled = true;
        Braker_Tool.GetComponent<Animator>().enabled = true;
        
    }
    public void After_Animation()
    {
        Brake_topPart.GetComponent<SpriteRenderer>().enabled = true;
        Brake_topPart.GetComponent<Animator>().enabled = true;
        Brake_Injection.SetActive(true);
        injection_Icon.SetActive(false);
        NextPacket.SetActive(true);
        CurrentPacket.SetActive(false);
        ProjectManager.PlaySound(SoundName.injection_break,false,0f);
		// The particles appear at the fixed point (2.5, 0), not at this object's position.
		ProjectManager.play_at_pos(Particle_name.Task_Complition,new Vector2(2.5f,0f));
    }

}
