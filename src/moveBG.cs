/*
 * Scrolls the background and runs the pause menu. When IsBoolTrue is set, Escape freezes time and
 * disables every enemy child's firing, the selected player's script and the spawner, then shows
 * the pause panel. playFun re-enables them, and RestartFun reloads scene 3 after zeroing the score
 * and health.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class moveBG : MonoBehaviour {
	public float f;
	public GameObject PauseGameDB;
	GameObject PlayerGame;
	public GameObject EnemyGame;
	public bool IsBoolTrue;
	// Use this for initialization
	void  Start()
	{
	PlayerGame = GameObject.Find("Main Camera");	
	}
	
	// Update is called once per frame
	void  Update()
	{
		// The offset grows by 0.003 per frame, so the speed follows the frame rate; after 1000
		// frames the y offset is 3.0.
		GetComponent<RawImage>().uvRect = new Rect (0, f += 0.003f, 1f, 1f); 
	
		if(IsBoolTrue)
		{
			if(Input.GetKeyDown(KeyCode.Escape)  )
			{
				for (int  i = 0; i < EnemyGame.transform.childCount; i++) {
					EnemyGame.transform.GetChild(i).GetComponent<warshipFiringScript>().enabled = false;
				}
				
				// A time scale of 0 stops scaled time, but Update still runs, so per-frame scripts
				// are switched off separately.
				Time.timeScale =0;
				
				PauseGameDB.SetActive(true);
				
				// The player object is picked from PlayerArray by
				// AppController.CharacterSelection, which must be a valid index.
				PlayerGame.GetComponent<PlayerController>().PlayerArray[AppController.CharacterSelection].GetComponent<PlayerScritp >().enabled = false;
				EnemyGame.GetComponent<EnemySpawn>().enabled = false;
			}
		}
	}
	
	
	public void playFun()
	{ 
		for (int  i = 0; i < EnemyGame.transform.childCount; i++) {
			EnemyGame.transform.GetChild(i).GetComponent<warshipFiringScript>().enabled = true;
		}
		
		Time.timeScale =1;
		PauseGameDB.SetActive(false);
		PlayerGame.GetComponent<PlayerController>().PlayerArray[AppController.CharacterSelection].GetComponent<PlayerScritp >().enabled = true;
		EnemyGame.GetComponent<EnemySpawn>().enabled = true;
	}
	
	public void RestartFun()
	{
		SceneManager.LoadScene(3);
		EnemySpawn.Score = 0;
		PlayerScritp.PlayerHealth = 0;
		for (int  i = 0; i < EnemyGame.transform.childCount; i++) {
		EnemyGame.transform.GetChild(i).
				GetComponent<warshipFiringScript>().enabled = true;
		}
		
		
		Time.timeScale =1;
		PauseGameDB.SetActive(false);
		PlayerGame.GetComponent<PlayerController>().PlayerArray[AppController.CharacterSelection].
				GetComponent<PlayerScritp >().enabled = true;
		EnemyGame.GetComponent<EnemySpawn>().enabled = true;
	}
	
	
	public void GotoMainMenu()
	{
		
		// Time.timeScale is global and persists across scene loads, so it is restored before
		// leaving.
		Time.timeScale =1;
		SceneManager.LoadScene(1);
		print("main");
	}
	
	public void LevelSelectionMainMenuBtnFun()
	{
		SceneManager.LoadScene(1);
		
	}
}
