/*
 * Holds per-level wave count, wave size and boss index, which EnemySpawn reads.
 */
using UnityEngine;

public class EnemySpawnManager : MonoBehaviour {

    public int[] EnemySpawnIndex;
    public int[] SmallEnemySpawnIndex;
    public int[] BossShipIdex;
}
