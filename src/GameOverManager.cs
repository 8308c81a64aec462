/*
 * Drives the result screen. It picks the clear or failed dialog from AppController.IsLevelClear,
 * folds the run's score and coins into the saved totals, and counts the run figures up on screen
 * frame by frame. The buttons play a click and load scene 1 or 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOverManager : MonoBehaviour {
    public AudioClip buttonsound;
    public GameObject LevelClearDB, LevelFailedDB;
    public Text NewScoreText1, NewCoinsText1,NewScoreText2, NewCoinsText2, TotalScoreText, TotalCoinsText;
    private int currentNewScores, CurrentNewCoins;
    public int ScoreCounting, CoinsCounting;

    // Use this for initialization
    
	void Start () {
        if (AppController.IsLevelClear)
        {

            LevelClearDB.SetActive(true);
            // Reset so that a later failure does not show the clear dialog.
            AppController.IsLevelClear = false;

        }
        else
        {
            LevelFailedDB.SetActive(true);
        }

        TotalScore();
        TotalScoreText.text = PlayerPreManager.GetNet_TotalScore().ToString();

        TotalCoins();
        // After the run coins are added, a bonus of one coin per 500 points follows, by integer
        // division: a score of 1250 adds 2.
        int AddCoins = PlayerPreManager.GetNewScore_1() / 500;
        PlayerPreManager.SetNet_TotalCoins(PlayerPreManager.GetNet_Totalcoins() + AddCoins);
        TotalCoinsText.text = PlayerPreManager.GetNet_Totalcoins().ToString();







    }
	
	// Update is called once per frame
	void Update () {
        


        if (ScoreCounting<PlayerPreManager.GetNewScore_1())
        {
            // Steps by a 25th of the score, at least 1, so the count ends in about 25 frames; e.g.
            // a score of 1000 rises by 40 a frame, and the else branch shows the exact score once
            // the count reaches or passes it.
            ScoreCounting = ScoreCounting + Mathf.Max(1, PlayerPreManager.GetNewScore_1() / 25);
            NewScoreText1.text = ScoreCounting.ToString("F0");
            NewScoreText2.text = ScoreCounting.ToString("F0");

        }
        else
        {
            NewScoreText1.text = PlayerPreManager.GetNewScore_1().ToString("F0");
            NewScoreText2.text = PlayerPreManager.GetNewScore_1().ToString("F0");

        }
        if(CoinsCounting<PlayerPreManager.GetNewCoins_1())
        {
            // Coins rise by 5 a frame; the else branch shows the exact total once the count
            // reaches it.
            CoinsCounting += 5;
            NewCoinsText1.text = CoinsCounting.ToString("F0");
            NewCoinsText2.text = CoinsCounting.ToString("F0");

        }
        else
        {
            NewCoinsText1.text = PlayerPreManager.GetNewCoins_1().ToString("F0");
            NewCoinsText2.text = PlayerPreManager.GetNewCoins_1().ToString("F0");
        }
	}
    void TotalScore()
    {
        currentNewScores = PlayerPreManager.GetNewScore_1();
        int _allNetScores = PlayerPreManager.GetNet_TotalScore();
        _allNetScores = _allNetScores + currentNewScores;
        PlayerPreManager.SetNet_TotalScore(_allNetScores);
    }
    void TotalCoins()
    {
        CurrentNewCoins = PlayerPreManager.GetNewCoins_1();
        int _allNetCoins = PlayerPreManager.GetNet_Totalcoins();
        _allNetCoins = _allNetCoins + CurrentNewCoins;
        PlayerPreManager.SetNet_TotalCoins(_allNetCoins);
    }
    public void GoToMainMenu()
    {
        AudioSource.PlayClipAtPoint(buttonsound, transform.position);
     SceneManager.LoadScene(1);
    }
    public void NextLevelMethod()
    {

        AudioSource.PlayClipAtPoint(buttonsound, transform.position);
        SceneManager.LoadScene(3);
        
    }
    public void RestartLevelMethod()
    {

        AudioSource.PlayClipAtPoint(buttonsound, transform.position);

        // Loads the same scene index as NextLevelMethod; which level plays follows
        // LevelSelections.selectlevelNumer, which EnemySpawn advances only on a clear.
        Application.LoadLevel(3);
    }
}
