using UnityEngine;

/// <summary>
/// Flags shared between scenes.
/// </summary>
public class AppController {
    public static bool IsBossDestory, IsLevelClear, chartBoostMainMenu, IsSheildActiv;
    public static int CharacterSelection;
}
