/*
 * Destroys its own GameObject 10 seconds after Start, whatever state it is in.
 */
using System.Collections;
using UnityEngine;

public class DestroyPar : MonoBehaviour
{
    void Start()
    {
		StartCoroutine("DestroyPar1");
    }

    private IEnumerator DestroyPar1()
    {
        yield return new WaitForSeconds(10f);
        Destroy(gameObject);
    }
    // Update is called once per frame
    void Update()
    {

    }

}
