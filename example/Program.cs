/*
 * Plays the session step by step. Engine.Build must point at Scenes.Build before the first Load.
 * After that, each step sends a message to a named object, queues a key or touch, or delivers a
 * contact, and Frames lets the scripts react before Say prints the result. The driver and the
 * scripts meet only through shared state: objects found by name or tag, static fields on
 * AppController, PlayerScritp and EnemySpawn, and the level number in PlayerPrefs. In the game
 * scene a loop plays the part of physics, touching the live enemies, pickups and enemy bullets
 * each frame.
 */
using UnityEngine;
using UnityEngine.UI;

// Plays one session from the splash scene, doing Unity's part: it builds the scenes (Scenes.Build),
// steps frames, taps buttons, presses Escape, touches, delivers animation events and contacts. Each
// line says what it did and what the scripts gave back.
Engine.Build = Scenes.Build;
// Reseeding fixes the stream that Random.Range draws from, so the spots the warships head for, and
// every printed position, repeat from run to run.
UnityEngine.Random.InitState(7);
Engine.Load(0);
Frames(1);
Find("Splash").SendMessage("myInstanceFun");
Say("splash: logo particle placed at " + Find("LogoParticle").transform.position);
// At Engine.FrameTime of 1/60 s, 100 frames move Time.time on by about 1.67 s.
Frames(100);
Say("splash: after 1.6 s the logo particle is " + (Find("LogoParticle") == null ? "removed" : "still there"));
Find("Splash").SendMessage("SplashFun");
Frames(1);
Say("main menu (scene " + Engine.Scene + ")");
// Frame clears Input.keys after one frame, so each Escape needs its own PressKey and its own step.
Engine.PressKey(KeyCode.Escape);
Frames(1);
Say("main menu: Escape, rate-us dialog open: " + (Find("RateUsDB") != null));
Engine.PressKey(KeyCode.Escape);
Frames(1);
Say("main menu: Escape, rate-us dialog open: " + (Find("RateUsDB") != null));
Find("MainMenu").SendMessage("RateusMethod");
Find("Cross").SendMessage("isClicked");
Say("main menu: rate us, then its cross: rate-us open " + (Find("RateUsDB") != null) + ", main dialog shown " + (Find("MainDB") != null));
// A scene change asked for by a script loads at the end of the frame, and the second frame runs
// the new scene's Start.
Find("MainMenu").SendMessage("TapToPlay");
Frames(2);
Say("level map (scene " + Engine.Scene + "), ad flag " + AppController.chartBoostMainMenu + ", saved level " + PlayerPreManager.GetLevelNumber() + ", marker at " + Find("Marker").transform.position);
Find("Level1").SendMessage("LevelSelectionFun");
Frames(1);
Say("level map: locked level 2 picked, scene " + Engine.Scene);
Find("Level0").SendMessage("LevelSelectionFun");
Frames(2);
// Scenes builds all three ships hidden under the camera, and FindWithTag sees only active objects,
// so this is whichever ship the game scene switched on.
var ship = GameObject.FindWithTag("Player");
Say("game (scene " + Engine.Scene + "): level " + Find("LevelText").GetComponent<Text>().text + ", " + ship.name + " at " + ship.transform.position + ", shields " + Find("ShieldCount").GetComponent<Text>().text);
// The screen is 480 by 800 and the camera sits at the origin with orthographic size 5. So (240,
// 160) maps to world (0, -3), where the ships start, and (330, 240) maps to (1.125, -2): a drag of
// 1.125 right and 1 up.
Engine.Touch(new Vector2(240f, 160f), TouchPhase.Began);
Frames(1);
Engine.Touch(new Vector2(330f, 240f), TouchPhase.Moved);
Frames(1);
Engine.Touch(new Vector2(330f, 240f), TouchPhase.Ended);
Frames(1);
Say("game: touch drag, ship now at " + ship.transform.position);
var shredder = Find("Shredder");
string[] pickups = { "Coins", "SpareBullet", "PowerPlus2", "PowerPlus3", "PowerPlus5", "SafetyShield" };
GameObject used = null;
bool hitTaken = false, paused = false, bossCalled = false;
// Runs until the game scene unloads, capped at 20000 frames, about 333 s of game time.
for (int frame = 0; Engine.Scene == 3 && frame < 20000; frame++) {
    var target = GameObject.FindWithTag("Warships") ?? GameObject.FindWithTag("BossShip");
    if (target != null && target.tag == "BossShip" && !bossCalled) {
        bossCalled = true;
        // No animations play here, so the animation event that enables boss firing is sent by hand
        // to the holder, which is the boss's parent.
        target.transform.parent.gameObject.SendMessage("WarshipScriptActive_Fun");
        Say("game: boss arrived, its fly-in ended");
    }
    if (target != null && PlayerScritp.beam1 != used) {
        used = PlayerScritp.beam1;
        Engine.Contact(used, target);
        var enemy = target.GetComponent<EnemyDestroy>();
        if (enemy.EnemyHealth >= enemy.EnemyLifeLine)
            Say("game: " + target.name + " destroyed, score " + Find("ScoreText").GetComponent<Text>().text);
    }
    foreach (var tag in pickups) {
        var pickup = GameObject.FindWithTag(tag);
        if (pickup == null) continue;
        // Each live pickup is delivered to the ship and then to the shredder below the view.
        Engine.Contact(ship, pickup);
        Engine.Contact(shredder, pickup);
        Say("game: " + pickup.name + " reached the ship: hits " + PlayerScritp.PlayerHealth + ", coins " + Find("CoinsText").GetComponent<Text>().text
            + ", bullet type " + ship.GetComponent<PlayerScritp>().DestorySpareBulletId + ", shield on " + AppController.IsSheildActiv + ", shields stored " + PlayerScritp.safetyshieldCounter);
    }
    var bullet = GameObject.FindWithTag("bullet");
    // Only the first enemy bullet reaches the ship. Every bullet, that one included, also touches
    // the shredder.
    if (bullet != null && !hitTaken) {
        hitTaken = true;
        Engine.Contact(ship, bullet);
        Say("game: an enemy bullet hit the ship: hits " + PlayerScritp.PlayerHealth + " (shield on " + AppController.IsSheildActiv + ")");
    }
    if (bullet != null) Engine.Contact(shredder, bullet);
    // The pause check happens once, on the first frame the static score is above zero.
    if (!paused && EnemySpawn.Score > 0) {
        paused = true;
        Engine.PressKey(KeyCode.Escape);
        Frames(1);
        Say("game: Escape, time scale " + Time.timeScale + ", pause dialog shown " + (Find("PauseDB") != null) + ", spawner on " + Find("EnemyFormation").GetComponent<EnemySpawn>().enabled);
        Find("Background").SendMessage("playFun");
        Say("game: resume, time scale " + Time.timeScale + ", pause dialog shown " + (Find("PauseDB") != null) + ", ship on " + ship.GetComponent<PlayerScritp>().enabled);
    }
    Frames(1);
}
Frames(60);
Say("results (scene " + Engine.Scene + "): clear dialog " + (Find("LevelClearDB") != null) + ", new score " + Find("NewScore").GetComponent<Text>().text + ", new coins " + Find("NewCoins").GetComponent<Text>().text
    + ", total score " + Find("TotalScore").GetComponent<Text>().text + ", total coins " + Find("TotalCoins").GetComponent<Text>().text + ", saved level " + PlayerPreManager.GetLevelNumber());
Find("GameOver").SendMessage("GoToMainMenu");
Frames(1);
Find("MainMenu").SendMessage("StoreMethod");
Frames(2);
Say("store (scene " + Engine.Scene + "): coins " + Find("TotalCoins").GetComponent<Text>().text);
Find("Character2").SendMessage("selectionMethod");
Say("store: character 2 (1000 coins) picked, in-app dialog shown " + (Find("InAppDB") != null));
Engine.PressKey(KeyCode.Escape);
Frames(1);
Say("store: Escape, in-app dialog shown " + (Find("InAppDB") != null));
Find("Character1").SendMessage("selectionMethod");
Frames(1);
// Child 0 is the Lock object, which Scenes adds before Price.
Say("store: character 1 (2 coins) bought: lock shown " + Find("Character1").transform.GetChild(0).gameObject.activeSelf + ", coins " + Find("TotalCoins").GetComponent<Text>().text);
Find("Character1").SendMessage("selectionMethod");
Frames(1);
Say("store: character 1 picked, selection " + AppController.CharacterSelection + ", scene " + Engine.Scene);
Engine.PressKey(KeyCode.Escape);
Frames(1);
Say("level map: Escape, scene " + Engine.Scene);
Find("MainMenu").SendMessage("QuiteApplicationFun");
Say("main menu: quit, run ended " + Engine.Quit);

static void Frames(int count) {
    for (int i = 0; i < count; i++) Engine.Frame();
}

static void Say(string line) { System.Console.WriteLine(line); }

// GameObject.Find returns null for a missing or inactive object, so each call chained after it
// assumes the object is showing.
static GameObject Find(string name) { return GameObject.Find(name); }
