/*
 * Removes its own object when a player bullet, warship or boss ship touches it.
 */
using UnityEngine;

public class PlayerBulletDestory : MonoBehaviour {

    
    void OnTriggerEnter2D(Collider2D col)
    {
      if(col.tag=="PlayerBullet")
      {
            Destroy(this.gameObject);
            // Destroy waits until the end of the frame; deactivating hides the object at once.
            this.gameObject.SetActive(false);
        }
      if(col.tag== "Warships")
      {
            Destroy(this.gameObject);
        }
       
      if(col.tag== "BossShip")
      {
            Destroy(this.gameObject);
        }
    }

}
