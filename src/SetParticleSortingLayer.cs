/*
 * At Start, applies the Inspector's sorting layer name and order to this object's renderer, so its
 * particles draw in that layer and order.
 */
using UnityEngine;

public class SetParticleSortingLayer : MonoBehaviour
{
	public string sortingLayerName;
	public int sortOrder;
    void Start ()
	{
		gameObject.GetComponent<Renderer> ().sortingLayerName = sortingLayerName;
		GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingOrder = sortOrder;
	}
}
