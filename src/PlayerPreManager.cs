/*
 * Wraps PlayerPrefs so that each saved value has one getter and one setter bound to a fixed key.
 * Every value is an int except the level position, which is a float. A key never written reads 0.
 */
using UnityEngine;

/// <summary>
/// Saved progress, one PlayerPrefs key per value.
/// </summary>
public class PlayerPreManager {

    /// <summary>
    /// Program reads this on the level map and again on the results screen.
    /// </summary>
    public static int GetLevelNumber() { return PlayerPrefs.GetInt("LevelNumber"); }
    public static void SetLevelNumber(int value) { PlayerPrefs.SetInt("LevelNumber", value); }

    public static int GetNewScore_1() { return PlayerPrefs.GetInt("NewScore_1"); }
    public static void SetNewScore_1(int value) { PlayerPrefs.SetInt("NewScore_1", value); }

    public static int GetNewCoins_1() { return PlayerPrefs.GetInt("NewCoins_1"); }
    public static void SetNewCoins_1(int value) { PlayerPrefs.SetInt("NewCoins_1", value); }

    public static int GetNet_TotalScore() { return PlayerPrefs.GetInt("Net_TotalScore"); }
    public static void SetNet_TotalScore(int value) { PlayerPrefs.SetInt("Net_TotalScore", value); }

    /// <summary>
    /// This getter and its setter share the key "Net_TotalCoins".
    /// </summary>
    public static int GetNet_Totalcoins() { return PlayerPrefs.GetInt("Net_TotalCoins"); }
    public static void SetNet_TotalCoins(int value) { PlayerPrefs.SetInt("Net_TotalCoins", value); }

    /// <summary>
    /// GetLevelPos and SetLevelPosition share the key "LevelPos".
    /// </summary>
    public static float GetLevelPos() { return PlayerPrefs.GetFloat("LevelPos"); }
    public static void SetLevelPosition(float value) { PlayerPrefs.SetFloat("LevelPos", value); }

    public static int GetNewSafteyShield_1() { return PlayerPrefs.GetInt("NewSafteyShield_1"); }
    public static void SetNewSafteyShield_1(int value) { PlayerPrefs.SetInt("NewSafteyShield_1", value); }
}
