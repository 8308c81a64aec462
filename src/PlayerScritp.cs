/*
 * Controls the player ship: touch-drag movement, firing on a timer, hits and repairs counted in
 * the static PlayerHealth, and pickups. Three health bar segments vanish at 10, 20 and 35 hits,
 * and the last ends the run in scene 4. While timebolforsafetyshell is set, a shield child is
 * shown, hits and repair pickups are ignored, and Update counts frames until it drops. Coins go
 * through the EnemySpawn on "EnemyFormation", and stored shields are saved through
 * PlayerPreManager, shared with PlayerController.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerScritp : MonoBehaviour {
    public Text CoinsCollectText;
    public AudioClip CoinsDestorySound,PowerUpsSound,GameOverSound,sheildcollectsound;
    public GameObject safetysheildbtn;
    public GameObject[] EnemyHitPartical;
    GameObject Enemy_BulletHitPartical;
    public GameObject coinsParticalsPref,AnimatedCoinPref,AnimatedSheildPref;
    private bool isClicked = false;
    public GameObject[] PlayerBulletArray;
    public static GameObject beam1 = null, beam2 = null, beam3 = null, beam4 = null, beam5 = null;
    public GameObject PlayerHealthObj;
    private Vector2 offset;
    Vector2 myposition;
    public GameObject EnemeyObj;
    Rigidbody2D rb, rb2, rb3, rb4,rb5;
    public float speed = 10.0f, FiringTime = 2.0f;
    /// <summary>
    /// Stored shields, shared with PlayerController, which spends them.
    /// </summary>
    public static int safetyshieldCounter;
    public float ProjectTileSpeed;
     /// <summary>
     /// Counts hits taken, not health left.
     /// </summary>
     public static int PlayerHealth;
    /// <summary>
    /// Set in Start when no shield is stored; the first shield picked up is then used at once
    /// instead of stored.
    /// </summary>
    bool hasNoStoredShield;
    /// <summary>
    /// Index into PlayerBulletArray for each shot; it is replaced by the BulletID of each spare
    /// weapon collected.
    /// </summary>
    public int DestorySpareBulletId;
    /// <summary>
    /// Frames elapsed with the shield on, not seconds.
    /// </summary>
    float time;
    /// <summary>
    /// True while a shield is running; EnemySpawn also skips health pickup drops while it is set.
    /// </summary>
    public static bool timebolforsafetyshell;

    // Use this for initialization
    void Start () {
        timebolforsafetyshell = false;
        PlayerHealth = 0;
        if(PlayerPreManager.GetNewSafteyShield_1() < 1)
        {
            hasNoStoredShield = true;
        }
         safetyshieldCounter = PlayerPreManager.GetNewSafteyShield_1();
        PlayerHealthObj.transform.GetChild(0).transform.localScale = new Vector3(1.312957f, 1.24679f, 1f);
       
        // The near-zero first delay fires almost at once, then every FiringTime seconds; the rate
        // is read only here, so later edits to FiringTime do not change it.
        InvokeRepeating("LaserFire", 0.0000001f, FiringTime);
        

       
    }

    // Update is called once per frame
    void Update() {
        if (timebolforsafetyshell)
        {
            // Counting per frame makes the shield last 750 frames, about 12.5 seconds at 60 frames
            // per second.
            time++;
        }
       
            if (Utility.isTouched() == true)
            {

                if (Utility.getTouched_Phase2D(0) == TouchPhase.Began)
                {
                    // A drag can only start where the reported touch y is below 3.05.
                    if (Utility.getPositionVector2().y < 3.05)
                    {
                        isClicked = true;
                        Vector2 MyPos = new Vector2(transform.position.x, transform.position.y);
                        offset = Utility.getPositionVector2() - MyPos;
                        // The ship is later placed at the touch plus this offset: a ship at (0, 0)
                        // touched at (1, 0) gets an offset of about (0.67, 0) and a new x of about
                        // 1.67, within the clamps below.
                        offset = offset / 1.5f;
                    }
                   
                }
                if (isClicked)
                {

                    // Keeps the ship within x -2.9 to 2.9 and y -4 to 2.
                    transform.position = new Vector3(Mathf.Clamp(Utility.getPositionVector2().x + offset.x, -2.9f, 2.9f),
                        Mathf.Clamp(Utility.getPositionVector2().y + offset.y, -4f, 2f),
                        transform.position.z);
                }
                if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended)
                {
                    isClicked = false;
                }

            }
        
        
        
        
        // The exact comparison works because time rises by whole steps from 0.
        if (time == 750f)
        {
            
            // Hides the shield child, resets the counter and re-enables the animator on
            // safetysheildbtn.
            transform.GetChild(0).gameObject.SetActive(false);
            time = 0f;
            timebolforsafetyshell = false;
            safetysheildbtn.GetComponent<Animator>().enabled = true;
        }

    }


     
        
    
    public void LaserFire()
    {
      
       // Each shot uses the currently selected bullet prefab and moves straight up at
       // ProjectTileSpeed; beam1 keeps only the latest shot.
       beam1 = Instantiate(PlayerBulletArray[DestorySpareBulletId], transform.position, Quaternion.identity);
        rb = beam1.GetComponent<Rigidbody2D>();
        rb.velocity = new Vector3(0, ProjectTileSpeed, 0);

       

    }
   
    void fun()
    {
        Time.timeScale = 1f;
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        // With a shield up, enemy hits and repair pickups are both ignored, and those pickups stay
        // in the scene.
        if (!timebolforsafetyshell)
        {
            if (col.gameObject.tag == "bullet")
            {
                Enemy_BulletHitPartical = Instantiate(EnemyHitPartical[0], transform.position, Quaternion.identity);
                PlayerHealth = PlayerHealth + 1;
            }
            if (col.gameObject.tag == "BossBullet")
            {
                Enemy_BulletHitPartical = Instantiate(EnemyHitPartical[0], transform.position, Quaternion.identity);
                PlayerHealth = PlayerHealth + 1;
            }
            
            // Hits rise one at a time, so each threshold is met once unless a repair lowers the
            // count and it climbs back.
            if (PlayerHealth == 10)
            {
                PlayerHealthObj.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);

            }
            if (PlayerHealth == 20)
            {
                PlayerHealthObj.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);

            }
            if (PlayerHealth == 35)
            {
                PlayerHealthObj.transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
                AudioSource.PlayClipAtPoint(GameOverSound, transform.position);
                Enemy_BulletHitPartical = Instantiate(EnemyHitPartical[1], transform.position, Quaternion.identity);
                // Destroy is deferred, so the rest of this call still runs before the scene loads.
                Destroy(this.gameObject);
                AppController.IsLevelClear = false;
                SceneManager.LoadScene(4);

            }
            if (col.gameObject.tag == "PowerPlus2")
            {
                // Repairs subtract hits, never below 0; a segment returns only when the new total
                // lands in the stated band, e.g. 24 minus 6 is 18, restoring segment two.
                PlayerHealth = Mathf.Max(PlayerHealth - 6, 0);
                if (PlayerHealth < 20 && PlayerHealth > 10)
                {
                    PlayerHealthObj.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
                }
                Destroy(col.gameObject);
            }
            if (col.gameObject.tag == "PowerPlus3")
            {
                // Subtracts 10 hits: from 25 the count falls to 15, and segment two returns.
                PlayerHealth = Mathf.Max(PlayerHealth - 10, 0);
                if (PlayerHealth < 20 && PlayerHealth > 10)
                {

                    PlayerHealthObj.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
                }
                Destroy(col.gameObject);
            }
            if (col.gameObject.tag == "PowerPlus5")
            {
                PlayerHealth = Mathf.Max(PlayerHealth - 15, 0);
                // Only this pickup restores segment one, and only when the total lands between 6
                // and 9: 22 minus 15 is 7.
                if (PlayerHealth < 10 && PlayerHealth > 5)
                {

                    PlayerHealthObj.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
                }
                Destroy(col.gameObject);
            }
        }
        // Coins are collected even while a shield is running.
        if (col.gameObject.tag == "Coins")
        {
            Destroy(col.gameObject);
            Instantiate(AnimatedCoinPref, transform.position, Quaternion.identity);
            AudioSource.PlayClipAtPoint(CoinsDestorySound, transform.position);
            
                Instantiate(coinsParticalsPref, transform.position, Quaternion.identity);
            
            GameObject EnemyObjGamObj = GameObject.Find("EnemyFormation");
            // Adds one coin through EnemySpawn, which saves the run total, then shows the shared
            // static count.
            EnemyObjGamObj.GetComponent<EnemySpawn>().CoinsCountFun(1);
            CoinsCollectText.text = EnemySpawn.Coins.ToString();

        }
        if (col.gameObject.tag == "SpareBullet")
            {
            // The pickup's BulletID becomes the index LaserFire uses from the next shot on.
            DestorySpareBulletId = col.gameObject.GetComponent<SpareBulletIdScript>().BulletID;
            AudioSource.PlayClipAtPoint(PowerUpsSound, transform.position);


            Destroy(col.gameObject);

           
           
            
            
            
        }
        if(col.gameObject.tag=="SafetyShield")
        {
            Instantiate(AnimatedSheildPref, transform.position, Quaternion.identity);
            AudioSource.PlayClipAtPoint(sheildcollectsound, transform.position);

            // hasNoStoredShield is set only in Start, so at most one shield per run is used on
            // pickup; later ones are stored and saved.
            if(hasNoStoredShield == true)
            {
                hasNoStoredShield = false;
                transform.GetChild(0).gameObject.SetActive(true);
                // Starts the frame-count timer that Update stops at 750.
                timebolforsafetyshell = true;
                Destroy(col.gameObject);
            }
            else
            {

                Destroy(col.gameObject);
                safetyshieldCounter = safetyshieldCounter + 1;
                PlayerPreManager.SetNewSafteyShield_1(safetyshieldCounter);
            }
        }
        
    }
   
    void LoadLevelNUmer()
    {
        SceneManager.LoadScene(4);
    }
   
    
}
