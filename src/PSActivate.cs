/*
 * Activates Google Play Games as the Social platform in Awake, then in Start asks the local user
 * to sign in if not already signed in, and only logs the result.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class PSActivate : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        PlayGamesPlatform.Activate();
	}

	void Start () {
        Debug.Log("IsSignIn "+Social.localUser.authenticated);
        if (!Social.localUser.authenticated)
        {
            Debug.Log("in SignIN");
            Social.localUser.Authenticate((bool success) =>
            {
                Debug.Log("Authenticated "+success);
            });
        }
    }
}
