/*
 * Stores an integer bullet identifier set in the inspector.
 */
using UnityEngine;

public class PlayerBulletIDScritp : MonoBehaviour {

	public int PlayerBulletID;

}
