/*
 * Main menu input: Escape toggles the rate-us panel until "Rated" is nonzero, after which Escape
 * quits. The play and store buttons play a sound and show an interstitial unless "RemoveAds" is
 * set. They then set AppController.chartBoostMainMenu and load scene 2 or scene 5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ChartboostSDK;

public class MainMenuScript : MonoBehaviour {
	public GameObject RateUsDB;
	public AudioClip ButtonSound;
	bool IsRateUsOpen;
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// GetInt returns 0 for a missing key, so a player who never rated gets the panel.
			if(PlayerPrefs.GetInt("Rated")==0){
				if(RateUsDB.activeInHierarchy==false)
				{
					RateUsDB.SetActive(true);
				}
				else{
					RateUsDB.SetActive(false);
				}
			}else{
				Application.Quit();
			}
			
		}
		
	}
	
	public void SplashFun()
	{
		SceneManager.LoadScene(1);
	}

	public void TapToPlay()
	{
		AudioSource.PlayClipAtPoint(ButtonSound,transform.position);
		if( PlayerPrefs.GetInt("RemoveAds") == 0)///chartboost change
		{
			// Chartboost is tried first; with no cached ad, the component on the object named
			// "AdMob" shows one instead, and Chartboost is asked to cache an ad for the next call.
			if(Chartboost.hasInterstitial( CBLocation.Static))
			{
				Chartboost.showInterstitial( CBLocation.Static);
			}
			else
			{
				GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();//admob .. not loaded by cb
				Debug.Log("CB Pangay admob int Static");
				Chartboost.cacheInterstitial( CBLocation.Static );
			}
		}
		AppController.chartBoostMainMenu= true;
		SceneManager.LoadScene(2);
	}
	public void QuiteApplicationFun()
	{
		AudioSource.PlayClipAtPoint(ButtonSound,transform.position);
		Application.Quit();
	}

	public void StoreMethod()
	{
		AudioSource.PlayClipAtPoint(ButtonSound,transform.position);
		if( PlayerPrefs.GetInt("RemoveAds") == 0)///chartboost change
		{
			if(Chartboost.hasInterstitial( CBLocation.Static))
			{
				Chartboost.showInterstitial( CBLocation.Static);
			}
			else
			{
				GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();//admob .. not loaded by cb
				Debug.Log("CB Pangay admob int Static");
				Chartboost.cacheInterstitial( CBLocation.Static );
			}
		}
		AppController.chartBoostMainMenu= true;
		SceneManager.LoadScene(5);
	}
	
	public void RateusMethod(){
		RateUsDB.SetActive(true);
	}
}
