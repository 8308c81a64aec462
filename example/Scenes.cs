/*
 * Builds each scene entirely in code. Build resets the screen to 480 by 800 pixels, makes a fresh
 * inactive Prefabs root, then hands off to one builder per scene index. The builders share the
 * helpers Make, Hidden, Label, Effect, Bullet and Warship, and wire each script's fields to the
 * objects they create. Engine.Load calls Build with Awake and OnEnable held back, so every field
 * set after AddComponent is in place before any script wakes. Objects under Prefabs are invisible
 * to Find and FindWithTag and are never updated until a script copies them with Instantiate.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity's part of loading a scene: builds scene index (0 splash, 1 main menu, 2 level map, 3 game,
/// 4 results, 5 store) in code, with the objects, names, tags, children and field values the scripts
/// look up. Prefabs sit under the inactive object "Prefabs". No art: plain objects.
/// </summary>
public static class Scenes {
    /// <summary>
    /// Replaced on each Build. By then Load has already destroyed the previous scene's root and its
    /// children.
    /// </summary>
    static GameObject prefabs;
    /// <summary>
    /// One clip serves the button sound in every scene. It is not a GameObject, so scene unloads
    /// leave it alone.
    /// </summary>
    static AudioClip click = new AudioClip { name = "button" };

    public static void Build(int index) {
        // Camera.ScreenToWorldPoint divides by these, so they must be set before any touch is
        // read.
        Screen.width = 480;
        Screen.height = 800;
        prefabs = Make("Prefabs");
        prefabs.SetActive(false);
        switch (index) {
            case 0: Splash(); break;
            case 1: MainMenu(); break;
            case 2: LevelMap(); break;
            case 3: Game(); break;
            case 4: Results(); break;
            case 5: Store(); break;
        }
    }

    /// <summary>
    /// The position is set after parenting, so x and y are offsets from the parent. An object with
    /// no parent sits at world (x, y).
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", float x = 0f, float y = 0f) {
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    static GameObject Hidden(string name, GameObject parent = null) {
        var go = Make(name, parent);
        go.SetActive(false);
        return go;
    }

    static Text Label(string name, GameObject parent = null) { return Make(name, parent).AddComponent<Text>(); }

    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    static GameObject Effect(string name, float time) {
        var effect = Make(name, prefabs);
        effect.AddComponent<ParticalDestoryScritps>().time = time;
        return effect;
    }

    /// <summary>
    /// warshipFiringScript sets velocity through GetComponent&lt;Rigidbody2D&gt;() on each copy it
    /// fires, so without this component that call would return null.
    /// </summary>
    static GameObject Bullet(string name, string tag) {
        var bullet = Make(name, prefabs, tag);
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<PlayerBulletDestory>();
        return bullet;
    }

    static void Splash() {
        Make("PlayGames").AddComponent<PSActivate>();
        var splash = Make("Splash");
        // The logo effect is a prefab, so the LogoParticle that Program finds is an active copy
        // with the same name.
        splash.AddComponent<logoparticalscript>().myobj = Effect("LogoParticle", 1.5f);
        splash.AddComponent<MainMenuScript>();
    }

    static void MainMenu() {
        var mainDb = Make("MainDB");
        var rateUs = Hidden("RateUsDB");
        // Cross and Later sit under the hidden RateUsDB, so neither can be found until the dialog
        // is shown.
        var cross = Make("Cross", rateUs).AddComponent<crossRateUsDb>();
        cross.mainDb = mainDb;
        cross.RateUsdb = rateUs;
        Make("Later", rateUs).AddComponent<closeDb>().db = rateUs;
        var menu = Make("MainMenu").AddComponent<MainMenuScript>();
        menu.RateUsDB = rateUs;
        menu.ButtonSound = click;
        Make("AdMob").AddComponent<GoogleMobileAdsDemoScript>();
    }

    static void LevelMap() {
        var content = Make("Content", Make("Map"));
        var marker = Make("Marker");
        // Makes 61 nodes, Level0 to Level60, placed 1.5 apart from y = -3 up to y = 87. Each has a
        // hidden Open child first and a Lock second.
        for (int i = 0; i <= 60; i++) {
            var node = Make("Level" + i, content, y: i * 1.5f - 3f);
            Hidden("Open", node);
            Make("Lock", node).AddComponent<SpriteRenderer>();
            var level = node.AddComponent<LevelSelections>();
            level.LevelNumber = i;
            level.DemyPlyaer = marker;
            level.buttonsound = click;
        }
    }

    static void Game() {
        var score = Label("ScoreText");
        var coins = Label("CoinsText");
        coins.text = "0";
        var shieldButton = Make("ShieldButton");
        shieldButton.AddComponent<Animator>();
        var health = Make("Health");
        var bar = Make("Bar", health);
        for (int i = 0; i < 3; i++) Make("Segment" + i, bar);

        var playerBullets = new GameObject[3];
        for (int i = 0; i < 3; i++) {
            playerBullets[i] = Bullet("PlayerBullet" + i, "PlayerBullet");
            playerBullets[i].AddComponent<PlayerBulletIDScritp>().PlayerBulletID = i;
        }
        var animatedCoin = Make("AnimatedCoin", prefabs);
        var coinMove = animatedCoin.AddComponent<AnimatedCoindestoryScripts>();
        coinMove.x = -2.5f;
        coinMove.y = 4.5f;
        var hitEffects = new[] { Effect("HitParticle", 0.5f), Effect("ShipBlast", 1f) };
        var coinEffect = Effect("CoinParticle", 0.5f);
        var shieldEffect = Effect("ShieldParticle", 0.5f);

        // Camera.main looks for the MainCamera tag. The ships are children of the camera, so their
        // world positions follow it.
        var camera = Make("Main Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        var ships = new GameObject[3];
        for (int i = 0; i < 3; i++) {
            // Hidden takes no tag, so Player is set afterwards. Each ship starts 3 units below the
            // camera.
            ships[i] = Hidden("Player" + i, camera);
            ships[i].tag = "Player";
            ships[i].transform.localPosition = new Vector3(0f, -3f, 0f);
            Hidden("Shield", ships[i]).AddComponent<SaftySheildScript>();
            var player = ships[i].AddComponent<PlayerScritp>();
            player.CoinsCollectText = coins;
            player.safetysheildbtn = shieldButton;
            player.EnemyHitPartical = hitEffects;
            player.coinsParticalsPref = coinEffect;
            player.AnimatedCoinPref = animatedCoin;
            player.AnimatedSheildPref = shieldEffect;
            player.PlayerBulletArray = playerBullets;
            player.PlayerHealthObj = health;
            player.FiringTime = 0.2f;
            player.ProjectTileSpeed = 8f;
            player.CoinsDestorySound = Clip("coin");
            player.PowerUpsSound = Clip("power up");
            player.GameOverSound = Clip("game over");
            player.sheildcollectsound = Clip("shield");
        }
        var controller = camera.AddComponent<PlayerController>();
        controller.PlayerArray = ships;
        // The shield count label lives under ShieldButton, so Find sees it only while that button
        // is active.
        controller.SheildProtectTex = Label("ShieldCount", shieldButton);
        controller.levelText = Label("LevelText");

        var enemyEffects = new[] { Effect("Smoke", 0.5f), Effect("Blast", 1f) };
        var enemyBullet = Bullet("EnemyBullet", "bullet");
        var bossBullet = Bullet("BossBullet", "BossBullet");
        var tables = Make("EnemySpawnManager").AddComponent<EnemySpawnManager>();
        // Each table has one entry per level, 0 to 60. EnemySpawnIndex is 1 + level / 20 in
        // integer division: 1 for levels 0 to 19, 2 for 20 to 39, 3 for 40 to 59 and 4 for 60.
        tables.EnemySpawnIndex = Enumerable.Range(0, 61).Select(l => 1 + l / 20).ToArray();
        // SmallEnemySpawnIndex is 3 + level / 15: 3 for levels 0 to 14, rising by one every 15
        // levels to 7 at level 60.
        tables.SmallEnemySpawnIndex = Enumerable.Range(0, 61).Select(l => 3 + l / 15).ToArray();
        // A boss comes every fifth level. Level 4 gives 1 + (0 % 2) = 1, level 9 gives 1 + (1 % 2)
        // = 2 and level 14 gives 1 again; every other level gives 0. The values 1 and 2 index
        // BossShipArray, whose slot 0 stays null.
        tables.BossShipIdex = Enumerable.Range(0, 61).Select(l => l % 5 == 4 ? 1 + l / 5 % 2 : 0).ToArray();
        var formation = Make("EnemyFormation");
        var spawn = formation.AddComponent<EnemySpawn>();
        spawn.EnemySpawnManger = tables.gameObject;
        spawn.LevelCompleteSound = Clip("level complete");
        spawn.scoringText = score;
        // Three regular warships, Warship0 to Warship2, each with EnemyLifeLine 8, sharing one
        // enemy bullet prefab and one effect pair.
        spawn.WarEnemyShipPref = Enumerable.Range(0, 3).Select(i => Warship(prefabs, "Warship" + i, "Warships", 8, enemyBullet, enemyEffects)).ToArray();
        spawn.BossShipArray = new GameObject[3];
        for (int i = 1; i < 3; i++) {
            // The boss flies in under a holder whose animation event enables its firing.
            var holder = Make("Boss" + i, prefabs);
            holder.AddComponent<SmallEnemyAfterStopAnimation>();
            // EnemyLifeLine 130, against 8 for a regular warship.
            var boss = Warship(holder, "BossShip", "BossShip", 130, bossBullet, enemyEffects);
            boss.GetComponent<EnemyDestroy>().IsbossBool = true;
            boss.GetComponent<warshipFiringScript>().enabled = false;
            spawn.BossShipArray[i] = holder;
        }
        spawn.CoinsArray = new[] { Make("Coin", prefabs, "Coins"), Make("CoinStack", prefabs, "Coins") };
        spawn.Spare_FireingWeapon = new GameObject[3];
        for (int i = 0; i < 3; i++) {
            spawn.Spare_FireingWeapon[i] = Make("SpareWeapon" + i, prefabs, "SpareBullet");
            spawn.Spare_FireingWeapon[i].AddComponent<SpareBulletIdScript>().BulletID = i;
        }
        spawn.PowerPlusPref = new[] { Make("Repair2", prefabs, "PowerPlus2"), Make("Repair3", prefabs, "PowerPlus3"), Make("Repair5", prefabs, "PowerPlus5") };
        spawn.SafetyshellPref = Make("ShieldPickup", prefabs, "SafetyShield");

        var background = Make("Background");
        background.AddComponent<RawImage>();
        var scroll = background.AddComponent<moveBG>();
        scroll.PauseGameDB = Hidden("PauseDB");
        scroll.EnemyGame = formation;
        scroll.IsBoolTrue = true;
        // y = -6 is one unit below the bottom of the view, which spans -5 to 5 around the camera.
        Make("Shredder", y: -6f).AddComponent<shredderScript>();
    }

    /// <summary>
    /// Children in order: HealthBar, holding Back and Fill, then Hull, tagged Hull.
    /// </summary>
    static GameObject Warship(GameObject parent, string name, string tag, int lifeLine, GameObject bullet, GameObject[] effects) {
        var ship = Make(name, parent, tag);
        var bar = Make("HealthBar", ship);
        Make("Back", bar);
        Make("Fill", bar);
        Make("Hull", ship, "Hull").AddComponent<enemychildCollision>();
        var destroy = ship.AddComponent<EnemyDestroy>();
        destroy.EnemyLifeLine = lifeLine;
        destroy.SmallEnemyHealthBar = bar;
        destroy.EnemyParticalPref = effects;
        destroy.EnemyDeathSound = Clip("enemy death");
        var firing = ship.AddComponent<warshipFiringScript>();
        firing.BulletPref = bullet;
        // warshipFiringScript fires once its summed deltaTime reaches 1.5 s, about every 90 frames
        // at 1/60 s.
        firing.FiringTime = 1.5f;
        return ship;
    }

    static void Results() {
        var clear = Hidden("LevelClearDB");
        var failed = Hidden("LevelFailedDB");
        var results = Make("GameOver").AddComponent<GameOverManager>();
        results.LevelClearDB = clear;
        results.LevelFailedDB = failed;
        // Both dialogs hold labels named NewScore and NewCoins. Find returns the first active
        // match, so only the shown dialog's labels are found.
        results.NewScoreText1 = Label("NewScore", clear);
        results.NewCoinsText1 = Label("NewCoins", clear);
        results.NewScoreText2 = Label("NewScore", failed);
        results.NewCoinsText2 = Label("NewCoins", failed);
        results.TotalScoreText = Label("TotalScore");
        results.TotalCoinsText = Label("TotalCoins");
        results.buttonsound = click;
    }

    static void Store() {
        var inApp = Hidden("InAppDB");
        Make("Store").AddComponent<StoreScripts>().inAppDb = inApp;
        var total = Label("TotalCoins");
        // Indexed by PlayerNumber: character 0 costs 0, character 1 costs 2 and character 2 costs
        // 1000.
        int[] prices = { 0, 2, 1000 };
        for (int i = 0; i < 3; i++) {
            var button = Make("Character" + i);
            Make("Lock", button);
            Make("Price", button);
            var character = button.AddComponent<playerSelectionSecript>();
            character.PlayerNumber = i;
            character.BuyingPrice = prices[i];
            character.inAppDb = inApp;
            character.TotalCoinsText = total;
            character.buttonsound = click;
        }
    }
}
