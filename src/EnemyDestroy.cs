/*
 * Counts player-bullet hits on one enemy and shrinks its health bar at fixed hit counts. When the
 * count reaches EnemyLifeLine, it scores the kill through the EnemySpawn on the "EnemyFormation"
 * object. The death spot goes into the static destorpPos and EnemySpawn.IsDamge is raised, so
 * EnemySpawn.Update can drop a pickup there on a following frame. A boss also sets
 * AppController.IsBossDestory, which EnemySpawn reads to finish the level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EnemyDestroy : MonoBehaviour {

	public AudioClip EnemyDeathSound;
	/// <summary>
	/// EnemyHealth counts hits upward from its inspector value; EnemyLifeLine is the hit count that
	/// kills.
	/// </summary>
	public int EnemyHealth,EnemyLifeLine;
	/// <summary>
	/// Static, so only the latest kill's position is kept; EnemySpawn places drops there.
	/// </summary>
	public static Vector2 destorpPos;
	/// <summary>
	/// Index 0 is the per-hit effect and index 1 the death effect, so at least two prefabs are
	/// needed.
	/// </summary>
	public GameObject[] EnemyParticalPref;
	GameObject EnemyPartical;
	public GameObject SmallEnemyHealthBar;
    public bool IsbossBool;
    bool IsKilled;
	void OnTriggerEnter2D(Collider2D Other)
	{
		if(Other.gameObject.tag=="PlayerBullet")
		{
			
			// Each player bullet adds one hit, whatever kind of bullet it is.
			EnemyHealth+=1;
            Instantiate(EnemyParticalPref[0], transform.position, Quaternion.identity);
            
            if (!IsbossBool)
            {
                if (EnemyHealth == 6)
                {
                    // Lerp with 0.5 moves the bar width only halfway to the target, e.g. from 1 to
                    // 0.875 when the target is 0.75; each threshold fires once because hits rise
                    // by one.
                    SmallEnemyHealthBar.transform.GetChild(1).transform.localScale = Vector3.Lerp(SmallEnemyHealthBar.transform.GetChild(1).transform.localScale, new Vector3(0.75f, 0.3167784f, 1f), 0.5f);

                }
                if (EnemyHealth == 12)
                {
                    SmallEnemyHealthBar.transform.GetChild(1).transform.localScale = Vector3.Lerp(SmallEnemyHealthBar.transform.GetChild(1).transform.localScale, new Vector3(0.5f, 0.3167784f, 1f), 0.5f);

                }
                if (EnemyHealth == 20)
                {
                    SmallEnemyHealthBar.transform.GetChild(1).transform.localScale = Vector3.Lerp(SmallEnemyHealthBar.transform.GetChild(1).transform.localScale, new Vector3(0.25f, 0.3167784f, 1f), 0.5f);
                }
            }
            else
            {
                // The checks are written out of order, but hits climb one at a time, so the boss
                // reaches them as 25, 35, 55, 75, 100 and then 125, each with its own target
                // width.
                if (EnemyHealth == 125)
                {
                    
                    SmallEnemyHealthBar.transform.GetChild(1).transform.localScale = Vector3.Lerp(SmallEnemyHealthBar.transform.GetChild(1).transform.localScale, new Vector3(2.5f, 1f, 1f), 0.5f);

                }
                if (EnemyHealth == 100)
                {
                    SmallEnemyHealthBar.transform.GetChild(1).transform.localScale = Vector3.Lerp(SmallEnemyHealthBar.transform.GetChild(1).transform.localScale, new Vector3(2f, 1f, 1f), 0.5f);

                }
                if (EnemyHealth == 75)
                {
                    SmallEnemyHealthBar.transform.GetChild(1).transform.localScale = Vector3.Lerp(SmallEnemyHealthBar.transform.GetChild(1).transform.localScale, new Vector3(1.75f, 1f, 1f), 0.5f);

                }
                if (EnemyHealth == 55)
                {
                    SmallEnemyHealthBar.transform.GetChild(1).transform.localScale = Vector3.Lerp(SmallEnemyHealthBar.transform.GetChild(1).transform.localScale, new Vector3(1f, 1f, 1f), 0.5f);

                }
                if (EnemyHealth == 35)
                {
                    SmallEnemyHealthBar.transform.GetChild(1).transform.localScale = Vector3.Lerp(SmallEnemyHealthBar.transform.GetChild(1).transform.localScale, new Vector3(0.5f, 1f, 1f), 0.5f);

                }
                if (EnemyHealth == 25)
                {
                    SmallEnemyHealthBar.transform.GetChild(1).transform.localScale = Vector3.Lerp(SmallEnemyHealthBar.transform.GetChild(1).transform.localScale, new Vector3(0.2f, 1f, 1f), 0.5f);

                }

            }
           
            
            
        }
		
		// Counts as a kill once hits reach EnemyLifeLine; IsKilled stops later triggers in the same
		// frame from counting it again before destruction.
		if(EnemyHealth>=EnemyLifeLine && !IsKilled)
		{
            IsKilled = true;
            // Needs an active object named "EnemyFormation" that carries EnemySpawn; the kill adds
            // 5 points and one death to the current wave.
            GameObject EnemyObjGamObj = GameObject.Find("EnemyFormation");
            EnemyObjGamObj.GetComponent<EnemySpawn>().ScoreCount(5);
            EnemyObjGamObj.GetComponent<EnemySpawn>().EnemyDeathCountFun(1);
            
            destorpPos = new Vector2(this.gameObject.transform.position.x,this.gameObject.transform.position.y);
			EnemySpawn.IsDamge=true;
            if (IsbossBool)
            {
                AppController.IsBossDestory = true;
            }
			// Destroy takes effect after this frame, so transform.position still holds for the
			// sound and death effect below.
			Destroy(this.gameObject);
            AudioSource.PlayClipAtPoint(EnemyDeathSound, transform.position);

            Instantiate (EnemyParticalPref[1], transform.position, Quaternion.identity);
		}
	}
}
