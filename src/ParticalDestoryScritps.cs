/*
 * Destroys its object time seconds after it starts.
 */
using UnityEngine;

public class ParticalDestoryScritps : MonoBehaviour {

	public float time;
	void Start()
	{
		Destroy (this.gameObject, time);
	}
}
