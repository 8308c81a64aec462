/*
 * isClicked shows mainDb and hides RateUsdb.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class crossRateUsDb : MonoBehaviour {

    public GameObject mainDb, RateUsdb;
    
    public void isClicked()
    {
        mainDb.SetActive(true);
        RateUsdb.SetActive(false);
    }

}
