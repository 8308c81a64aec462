/*
 * Holds the bullet index PlayerScritp adopts when this pickup is collected.
 */
using UnityEngine;

public class SpareBulletIdScript : MonoBehaviour {

    public int BulletID;
	
}
