/*
 * Polls every 0.5 seconds until the ParticleSystem and its children have stopped, then deactivates
 * or destroys the GameObject depending on OnlyDeactivate.
 */
using System;
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class DestoryParticles : MonoBehaviour
{
    //Attach this on the object with the particle system you want to destroy.
    public bool OnlyDeactivate;

    private void OnEnable()
    {
        // Started on every enable because coroutines stop on deactivation, so a reused object
        // checks again.
        base.StartCoroutine("CheckIfAlive");
    }

    private IEnumerator CheckIfAlive()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            // Passing true counts child particle systems as well.
            if (!base.GetComponent<ParticleSystem>().IsAlive(true))
            {
                if (this.OnlyDeactivate)
                {
                    base.gameObject.SetActive(false);
                }
                else
                {
                    UnityEngine.Object.Destroy(base.gameObject);
                }
                break;
            }
        }
    }
}
