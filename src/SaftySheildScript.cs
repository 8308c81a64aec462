/*
 * Mirrors this object's active state into AppController.IsSheildActiv, true while enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SaftySheildScript : MonoBehaviour
{
	void  OnEnable()
	{
		AppController.IsSheildActiv = true;
	}
	
	void  OnDisable()
	{
		AppController.IsSheildActiv = false;
	}
}
