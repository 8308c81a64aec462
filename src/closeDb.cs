/*
 * Sets a static flag while enabled; clicked clears that flag and hides db.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class closeDb : MonoBehaviour {

    public GameObject db;
    public static bool isDb;

   private void OnEnable()
    {
        isDb = true;
    }

    public void clicked()
    {
        isDb = false;
        db.SetActive(false);
    }

}
