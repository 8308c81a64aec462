/*
 * Moves its object to the inspector-set point (x, y) on start, then destroys it one second later.
 */
using UnityEngine;

public class AnimatedCoindestoryScripts : MonoBehaviour {
	public float x,y;
	// Use this for initialization
	void Start () {

        Vector2 pos = new Vector2(x,y);
        transform.position = pos;
       if(transform.position.x==pos.x)
        {
            if(transform.position.y==pos.y)
            {
                Destroy(gameObject, 1f);
            }
        }
    }
}
