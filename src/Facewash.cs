/*
 * Holds two private switches, each gated by its own inspector flag, that replace an animated image
 * with a still one: FaceWash for the soap and ShampoWash for the foam. Because they are private,
 * outside code can reach them only by name, such as through SendMessage or an animation event.
 */
using UnityEngine;

public class Facewash : MonoBehaviour
{
    public GameObject SoapStillImage;

    public GameObject SoapImagewithAnimation;

    public GameObject foamStillImage;

    public GameObject foamImagewithAnim;

    public GameObject shampoRemove;

    public bool facewash;

    public bool shampowash;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void FaceWash()
    {
        if (this.facewash)
        {
            this.SoapImagewithAnimation.SetActive(false);
            this.SoapStillImage.SetActive(true);
        }
    }

    private void ShampoWash()
    {
        if (this.shampowash)
        {
            this.foamImagewithAnim.SetActive(false);
            this.foamStillImage.SetActive(true);
        }
    }
}
