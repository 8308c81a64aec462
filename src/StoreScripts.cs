/*
 * Escape closes the in-app panel when it is open, and otherwise loads scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ChartboostSDK;

public class StoreScripts : MonoBehaviour {
	public GameObject inAppDb;

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(inAppDb.activeInHierarchy == true){
				inAppDb.SetActive (false);
			}
			else{
				SceneManager.LoadScene(1);
			}
		}
	}
}
