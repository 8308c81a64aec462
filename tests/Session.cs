using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh install: no saved prefs, no flags, time running. Scenes come from the
/// example's Scenes and are driven as the host drives them.
/// </summary>
public abstract class Session {
    protected StringWriter log = new StringWriter();

    protected Session() {
        System.Console.SetOut(log);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        Engine.Quit = false;
        AppController.IsLevelClear = AppController.IsBossDestory = AppController.IsSheildActiv = AppController.chartBoostMainMenu = false;
        AppController.CharacterSelection = 0;
        LevelSelections.selectlevelNumer = 0;
        EnemySpawn.Score = EnemySpawn.Coins = 0;
        UnityEngine.Random.InitState(1);
        Engine.Build = Scenes.Build;
    }

    protected static GameObject Ship { get { return GameObject.FindWithTag("Player"); } }

    /// <summary>Loads a scene and runs its first frame.</summary>
    protected static void Load(int scene) {
        Engine.Load(scene);
        Engine.Frame();
    }

    protected static void Frames(int count) {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected static string Text(string name) { return Find(name).GetComponent<Text>().text; }

    /// <summary>A button tap or animation event, then a frame.</summary>
    protected static void Tap(string name, string method) {
        Find(name).SendMessage(method);
        Engine.Frame();
    }

    protected static void Escape() {
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame();
    }

    /// <summary>count contacts of an object tagged tag with target, in one frame.</summary>
    protected static void Hit(GameObject target, string tag, int count) {
        var other = new GameObject(tag) { tag = tag };
        for (int i = 0; i < count; i++) Engine.Contact(other, target);
    }

    /// <summary>Shoots the objects tagged tag, one hit a frame, for frames frames or until the game scene ends.</summary>
    protected static void Shoot(string tag, int frames) {
        for (int i = 0; i < frames && Engine.Scene == 3; i++) {
            var target = GameObject.FindWithTag(tag);
            if (target != null) Hit(target, "PlayerBullet", 1);
            Engine.Frame();
        }
    }

    /// <summary>A touch that begins at one screen point and is dragged to another.</summary>
    protected static void Drag(float fromX, float fromY, float toX, float toY) {
        Engine.Touch(new Vector2(fromX, fromY), TouchPhase.Began);
        Engine.Frame();
        Engine.Touch(new Vector2(toX, toY), TouchPhase.Moved);
        Engine.Frame();
        Engine.Touch(new Vector2(toX, toY), TouchPhase.Ended);
        Engine.Frame();
    }
}
