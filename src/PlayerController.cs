/*
 * Shows the level number, enables the chosen character and shows the stored shield count. When
 * SaftySheildCollectionFun is called it spends one stored shield, and PlayerScritp later times
 * that shield out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {
    public GameObject[] PlayerArray;
    public  Text SheildProtectTex;
    public Text levelText;
	// Use this for initialization
	void Start () {


        // A timeScale of 1 lets physics and Invoke timers run at normal speed in this scene.
        Time.timeScale = 1;
        // The selected level is zero-based, so the label shows it plus one.
        int _levelNumer = LevelSelections.selectlevelNumer + 1;
        levelText.text = _levelNumer.ToString();
        PlayerArray[AppController.CharacterSelection].SetActive(true);
    }
	
	// Update is called once per frame
	void Update () {
         SheildProtectTex.text = PlayerPreManager.GetNewSafteyShield_1().ToString();

    }
    public void SaftySheildCollectionFun()
    {
        
        // Spends a shield only if one is stored and AppController.IsSheildActiv is false;
        // PlayerScritp turns the shield off after 750 frames.
        if (PlayerScritp.safetyshieldCounter >0 && !AppController.IsSheildActiv)
        {
            PlayerArray[AppController.CharacterSelection].transform.GetChild(0).gameObject.SetActive(true);
            PlayerScritp.timebolforsafetyshell= true;
            PlayerScritp.safetyshieldCounter--;
            SheildProtectTex.transform.parent.GetComponent<Animator>().enabled = false;
            PlayerPreManager.SetNewSafteyShield_1(PlayerScritp.safetyshieldCounter);

        }
       
    }
}
