using UnityEngine;

public class demoScript : MonoBehaviour
{
    public static demoScript choto;

    public static int i;

    // Use this for initialization
    void Start()
    {
        choto = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Counts calls in a static field shared by all instances.
    /// </summary>
    public void QuametraGame()
    {
        i++;
        Debug.Log("value of i is" + i);
    }

}
