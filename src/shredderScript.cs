/*
 * Destroys anything entering this 2D trigger whose tag matches one of the listed bullet, coin,
 * spare-bullet, power-up or shield tags. Objects with any other tag pass through untouched. The
 * tag comparison is exact and case-sensitive, so a tag spelled differently survives.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class shredderScript : MonoBehaviour
{
	void  OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "bullet")
		{
			Destroy(other.gameObject);
		}
		if (other.gameObject.tag == "BossBullet")
		{
			print ("fucking");
			Destroy(other.gameObject);
		}
		if (other.gameObject.tag == "Coins") {
			Destroy(other.gameObject);
		}
		if (other.gameObject.tag == "SpareBullet") {
			Destroy(other.gameObject);
		}
		if (other.gameObject.tag == "PowerPlus2") {
			Destroy(other.gameObject);
		}
		
		if (other.gameObject.tag == "PowerPlus3") {
			Destroy(other.gameObject);
		}
		
		if (other.gameObject.tag == "PowerPlus5") {
			Destroy(other.gameObject);
		}
		if (other.gameObject.tag == "SafetyShield") {
			Destroy(other.gameObject);
		}
	}
}
