/*
 * myInstanceFun spawns the assigned prefab at (1.53, 5.06) with no rotation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class logoparticalscript : MonoBehaviour
{
	public GameObject myobj;
	public void myInstanceFun()
	{
		Instantiate(myobj,new Vector2(1.53f,5.06f),Quaternion.identity);
	}
	
}
