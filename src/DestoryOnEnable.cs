/*
 * On enable, hides the diaper indicator and turns on the powder's tk2dButton; the null checks let
 * either reference stay unassigned. Powder destroys this GameObject.
 */
using UnityEngine;

public class DestoryOnEnable : MonoBehaviour
{
    public GameObject diaperindicator;

    public GameObject powder;

    private void OnEnable()
    {
        if (diaperindicator != null)
        {
            diaperindicator.SetActive(false);
        }
        if (powder != null)
        {
            powder.GetComponent<tk2dButton>().enabled = true;
        }
    }

    void Update()
    {

    }

    public void Powder()
    {
        Destroy(this.gameObject);
    }
}
