using UnityEngine;

/// <summary>
/// Moves the ship towards a random spot in the spawn area and fires BulletPref downward every
/// FiringTime seconds.
/// </summary>
public class warshipFiringScript : MonoBehaviour {
    public GameObject BulletPref;
    public float FiringTime = 2f, BulletSpeed = 5f, speed = 1f;
    public float time;
    Vector2 pos;

    void Start () {
        getPos();
    }

    // Update is called once per frame
    void Update () {
        transform.position = Vector3.Lerp(transform.position, pos, speed * Time.deltaTime);
        time += Time.deltaTime;
        if (time >= FiringTime)
        {
            GameObject bullet = Instantiate(BulletPref, transform.position, Quaternion.identity);
            bullet.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -BulletSpeed);
            time = 0f;
        }
    }

    /// <summary>
    /// Picks a new spot in the area EnemySpawn places warships in.
    /// </summary>
    public void getPos()
    {
        pos = new Vector2(Random.Range(-1.3f, 4.5f), Random.Range(1.5f, 7.1f));
    }
}
