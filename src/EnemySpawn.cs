/*
 * Runs a level as waves of small enemies, followed by either a boss or a direct finish, and rolls
 * a random drop at each kill spot. Per-level counts come from EnemySpawnManager, indexed by
 * LevelSelections.selectlevelNumer. EnemyDestroy feeds it through EnemyDeathCountFun, ScoreCount,
 * the static IsDamge flag and destorpPos, and AppController.IsBossDestory reports a fallen boss.
 * On completion it advances the level, plays a sound and loads scene 4 after 0.4 seconds, with
 * AppController.IsLevelClear marking the result.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EnemySpawn : MonoBehaviour {
    public AudioClip LevelCompleteSound;
    public GameObject EnemySpawnManger;
    public Text LevelNumberTex;
    Vector2 WarPos,BosWarPos;
    public GameObject[] WarEnemyShipPref,BossShipArray,CoinsArray,Spare_FireingWeapon,PowerPlusPref;
    public GameObject SafetyshellPref;
    GameObject PrvEnemyObj;
    public Text scoringText;
    public int EnemyHealth;
    float x, y;
	/// <summary>
	/// Static, so Score and Coins persist across scene loads; Start resets both and the saved run values.
	/// </summary>
	public static int Score,Coins;
    public static int levelNumber = 0;
    public static int DeathEnemyCount;
    public static bool IsDamge;
    /// <summary>
    /// Counts waves spawned after the first one; it is compared against EnemySpawnIndex.
    /// </summary>
    public int LevelCompleteCounter;
    /// <summary>
    /// Raised both when a boss spawns and when a bossless level finishes, so the finishing block in
    /// Update runs only once.
    /// </summary>
    public static bool IsbossSpawn;
    /// <summary>
    /// Counts safety shells dropped this run; no more drops are rolled after two.
    /// </summary>
    public int Sheildcollectconter;
    // Use this for initialization
    void Start () {
       
        // The spawns are delayed by Invoke, so the counters zeroed after this call are reset
        // before any enemy exists.
        EnemySpawnFun1();
       
        DeathEnemyCount = 0;
        IsbossSpawn = false;
        
        LevelCompleteCounter = 0;
		Score = 0;
        Coins = 0;
        ScoreCount(0);
        CoinsCountFun(0);

    }
	
	// Update is called once per frame
	void Update () {

        
            // A wave is cleared when deaths equal SmallEnemySpawnIndex. With 5 per wave and
            // EnemySpawnIndex 2, this block starts waves two and three (counter 0 to 1, then 1 to
            // 2), and the next 5 kills go to the block below, so a level has EnemySpawnIndex + 1
            // waves.
            if (DeathEnemyCount == EnemySpawnManger.GetComponent<EnemySpawnManager>().SmallEnemySpawnIndex[LevelSelections.selectlevelNumer] && LevelCompleteCounter < EnemySpawnManger.GetComponent<EnemySpawnManager>().EnemySpawnIndex[LevelSelections.selectlevelNumer])
            {

                EnemySpawnFun1();

                // Zeroing deaths here keeps the finishing block below from matching in the same
                // frame.
                DeathEnemyCount = 0;
                LevelCompleteCounter += 1;

            }
            if ((LevelCompleteCounter >= EnemySpawnManger.GetComponent<EnemySpawnManager>().EnemySpawnIndex[LevelSelections.selectlevelNumer]) && DeathEnemyCount == EnemySpawnManger.GetComponent<EnemySpawnManager>().SmallEnemySpawnIndex[LevelSelections.selectlevelNumer] && !IsbossSpawn)
            {                
                // A BossShipIdex above zero is both the flag and the index into BossShipArray, so
                // entry 0 of that array is never spawned here.
                if (EnemySpawnManger.GetComponent<EnemySpawnManager>().BossShipIdex[LevelSelections.selectlevelNumer] > 0 )
                {
                    BossShipSpawnFun();
                    IsbossSpawn = true;
                }
                else
                {
                    // Saved progress moves only when the furthest unlocked level is being played,
                    // and it stops changing at 60; replaying an earlier level only moves the
                    // selection forward.
                    if (LevelSelections.selectlevelNumer >= PlayerPreManager.GetLevelNumber())
                    {
                        if (LevelSelections.selectlevelNumer < 60)
                        {
                            LevelSelections.selectlevelNumer = LevelSelections.selectlevelNumer + 1;
                            PlayerPreManager.SetLevelNumber(LevelSelections.selectlevelNumer);
                        }
                     


                    }
                    else
                    {
                        LevelSelections.selectlevelNumer = LevelSelections.selectlevelNumer + 1;
                       
                    }

                    


                    AudioSource.PlayClipAtPoint(LevelCompleteSound, transform.position);
                    Invoke("GameOverSceneLoad", 0.4f);
                    AppController.IsLevelClear = true;
                    IsbossSpawn = true;
                }

            }

        // EnemyDestroy sets the boss flag when a boss dies; clearing it here lets this finish run
        // once.
        if (IsbossSpawn  && AppController.IsBossDestory)
        {
            
            AppController.IsBossDestory = false;
            if (LevelSelections.selectlevelNumer >= PlayerPreManager.GetLevelNumber())
            {
                if (LevelSelections.selectlevelNumer < 60)
                {
                    LevelSelections.selectlevelNumer = LevelSelections.selectlevelNumer + 1;
                    PlayerPreManager.SetLevelNumber(LevelSelections.selectlevelNumer);
                }

            }
            else
            {
                LevelSelections.selectlevelNumer = LevelSelections.selectlevelNumer + 1;
                
            }


            AudioSource.PlayClipAtPoint(LevelCompleteSound, transform.position);
            Invoke("GameOverSceneLoad", 0.4f);
            IsbossSpawn=false;
            AppController.IsLevelClear = true;

        }
       
		if(IsDamge)
		{
			// Integer Random.Range excludes the maximum, so rnd is 0 to 7: coins on 0 and 4, a
			// spare weapon on 1, 2, 3 and 6, a health pickup on 5 unless a shield is running, and
			// a safety shell on 7.
			int rnd = Random.Range(0, 8);

            // Once two shells have dropped, this block is skipped and IsDamge stays set, so no
            // further drops are rolled.
            if (Sheildcollectconter < 2)
            {

                if (rnd == 0)
                {
                    CoinsCollectionFun();
                }
                if (rnd == 1)
                {
                    SpareWeaponFun();
                }
                if (rnd == 2)
                {
                    SpareWeaponFun();
                }
                if (rnd == 3)
                {
                    SpareWeaponFun();
                }
                if (rnd == 4)
                {
                    CoinsCollectionFun();
                }
                if (rnd == 5 && PlayerScritp.timebolforsafetyshell == false)
                {
                    PowerPlusFun();
                }
                if (rnd == 6)
                {
                    SpareWeaponFun();
                }
                if (rnd == 7)
                {
                    Instantiate(SafetyshellPref, EnemyDestroy.destorpPos, Quaternion.identity);
                    Sheildcollectconter = Sheildcollectconter + 1;
                }

                // Cleared after one roll, so kills in the same frame share a single drop at the
                // latest destorpPos.
                IsDamge = false;
            }
        }
    }

    public void GameOverSceneLoad()
    {
        SceneManager.LoadScene(4);
    }
    public void EnemySpawnFun1() {

        // Queues one spawn per enemy, 0.5 seconds apart: with 4 enemies they appear at 0, 0.5, 1
        // and 1.5 seconds.
        for (int i = 0; i < EnemySpawnManger.GetComponent<EnemySpawnManager>().SmallEnemySpawnIndex[LevelSelections.selectlevelNumer]; i++)
        {
            Invoke("smallEnmeySpawnFun", 0.5f * i);
        }
        
           
        
	}
    void smallEnmeySpawnFun()
    {

        x = Random.Range(-1.3f,4.5f);
        y = Random.Range(1.5f, 7.1f);
        
        WarPos = new Vector2(x,y);

        // The integer range starts at 1 and excludes Length, so entry 0 of WarEnemyShipPref is
        // never picked and the array needs at least two entries.
        int RndEnenmyWarships = Random.Range(1,WarEnemyShipPref.Length);
        PrvEnemyObj = Instantiate(WarEnemyShipPref[RndEnenmyWarships], WarPos, Quaternion.identity);
        // Each ship becomes a child of the spawner's transform.
        PrvEnemyObj.transform.parent = this.transform;
    }
    public void BossShipSpawnFun()
    {
        float x = Random.Range(4.81f, -5.58f);
        float y = Random.Range(3.7f, 6f);

        BosWarPos = new Vector2(x, y);

       Instantiate(BossShipArray[EnemySpawnManger.GetComponent<EnemySpawnManager>().BossShipIdex[LevelSelections.selectlevelNumer]], BosWarPos, Quaternion.identity);
    }  
    public void PowerPlusFun()
    {
        int RmdPowerPlus = Random.Range(0, PowerPlusPref.Length);
        Instantiate(PowerPlusPref[RmdPowerPlus], EnemyDestroy.destorpPos, Quaternion.identity);


    }
    public void CoinsCollectionFun()
    {
        int RndCoins = Random.Range(0, CoinsArray.Length);
       Instantiate(CoinsArray[RndCoins],EnemyDestroy.destorpPos, Quaternion.identity);
    }
    public void SpareWeaponFun()
    {

        for(int i=0;i<1;i++)
        {
            // The loop runs once with i at 0, so any entry of Spare_FireingWeapon can be picked.
            int RndSpareArray = Random.Range(i, Spare_FireingWeapon.Length);
            Instantiate(Spare_FireingWeapon[RndSpareArray], EnemyDestroy.destorpPos, Quaternion.identity);
        }
       
    }
    public void ScoreCount(int Point)
    {
        Score += Point;
        // Each change is shown and saved at once, so the result screen can read the run score
        // through PlayerPreManager.GetNewScore_1.
        scoringText.text = Score.ToString("F0");
        PlayerPreManager.SetNewScore_1(Score);
    }
    public void CoinsCountFun(int _coins)
    {
        Coins += _coins;
        // Saved on each change; GameOverManager later adds this run total to the overall coins.
        PlayerPreManager.SetNewCoins_1(Coins);
    }
    public void EnemyDeathCountFun(int Deaths)
    {
        DeathEnemyCount += Deaths;
    }
}
