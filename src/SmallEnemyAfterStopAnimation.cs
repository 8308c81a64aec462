/*
 * Enables the firing script on the first child when WarshipScriptActive_Fun is called.
 */
using UnityEngine;

public class SmallEnemyAfterStopAnimation : MonoBehaviour {

	void WarshipScriptActive_Fun()
	{
		transform.GetChild (0).GetComponent<warshipFiringScript> ().enabled = true;
	}

}
