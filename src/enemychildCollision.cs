/*
 * On touching an object with the same tag, logs that tag, calls getPos on the parent's
 * warshipFiringScript and zeroes its time.
 */
using UnityEngine;

public class enemychildCollision : MonoBehaviour {

	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag == this.gameObject.tag)
		{
			print (coll.gameObject.transform.tag);

				coll.transform.parent.GetComponent<warshipFiringScript> ().getPos ();
			coll.transform.parent.GetComponent<warshipFiringScript> ().time = 0f;
		}

	}
}
