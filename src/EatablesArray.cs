using UnityEngine;

/// <summary>
/// Has no behaviour; it only acts as a marker component.
/// </summary>
public class EatablesArray : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
