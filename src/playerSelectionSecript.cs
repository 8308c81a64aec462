/*
 * A character button where player 0 is always unlocked. Other players unlock when the PlayerPrefs
 * key named by their number holds 1. A click on an unlocked player stores the choice and loads
 * scene 2. A locked player is bought when coins suffice, and otherwise the in-app panel opens.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class playerSelectionSecript : MonoBehaviour
{
	public AudioClip buttonsound;
	public int PlayerNumber;
	public int BuyingPrice;
	public bool IsEqual;
	public GameObject inAppDb;
	public Text TotalCoinsText;
	
	void  Start()
	{
		if(PlayerNumber>0)
		{
			if(PlayerPrefs.GetInt(PlayerNumber.ToString()) ==1){

			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(false);
			IsEqual=true;}
		}
		else{
			
			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(false);
			IsEqual=true;}
	}
	
	void  Update()
	{
		// "F0" prints the coin total with no decimals, refreshed every frame.
		TotalCoinsText.text = PlayerPreManager.GetNet_Totalcoins ().ToString ("F0");
	}
	
	public void selectionMethod(){
		AudioSource.PlayClipAtPoint(buttonsound,transform.position);
		if(IsEqual){
			AppController.CharacterSelection = PlayerNumber;
			Application.LoadLevel(2);
		}
		else{
		int totalCoins = PlayerPreManager.GetNet_Totalcoins();
			if(totalCoins>=BuyingPrice)
			{
				// The key is the number as text, so player 3 uses "3", the same key Start reads.
				PlayerPrefs.SetInt(PlayerNumber.ToString(), 1); 
				PlayerPrefs.Save();
            	totalCoins-=BuyingPrice;
				PlayerPreManager.SetNet_TotalCoins(totalCoins);
				transform.GetChild(0).gameObject.SetActive(false);
				transform.GetChild(1).gameObject.SetActive(false);
				IsEqual=true;
				totalCoins-=BuyingPrice;
			}
			else{
				inAppDb.SetActive(true);
				
			}
		}
	}
}
