/*
 * Plays the game scene (scene 3) through the Session helpers and checks its rules. Hit, Shoot and
 * Drag stand in for collisions, shooting and touch input, and Frames advances time. The checks
 * cover hit counting and the health bar, coin and weapon pickups, the shield timer, enemy waves,
 * level unlocking, the boss, pausing and the Shredder's cleanup. Most tests run Frames(2) or more
 * after Load so the ship and formation exist before they are hit.
 */
using UnityEngine;
using Xunit;

public class GameTests : Session {
    [Fact]
    public void ARunShowsAndAddsOnlyItsOwnScoreAndCoins() {
        // The previous run cleared a level with 30 points and 3 coins.
        EnemySpawn.Coins = 3;
        PlayerPreManager.SetNewScore_1(30);
        PlayerPreManager.SetNewCoins_1(3);
        PlayerPreManager.SetNet_TotalScore(30);
        PlayerPreManager.SetNet_TotalCoins(3);
        // After this failed run NewScore and NewCoins read 0 and the totals stay at 30 and 3, so
        // loading scene 3 must not add the stale static Coins or the earlier run's saved values
        // again.
        Load(3);
        Frames(2);
        Hit(Ship, "bullet", 35);
        Frames(30);
        Assert.Equal(4, Engine.Scene);
        Assert.Equal("0", Text("NewScore"));
        Assert.Equal("0", Text("NewCoins"));
        Assert.Equal("30", Text("TotalScore"));
        Assert.Equal("3", Text("TotalCoins"));
    }

    [Fact]
    public void BossBulletsLeavingTheScreenAreRemoved() {
        Load(3);
        // The prefab is taken from child 0 of BossShipArray[1] and placed below the screen at y -6
        // to touch the Shredder.
        var boss = Find("EnemyFormation").GetComponent<EnemySpawn>().BossShipArray[1].transform.GetChild(0);
        var bullet = Object.Instantiate(boss.GetComponent<warshipFiringScript>().BulletPref, new Vector3(0f, -6f, 0f), Quaternion.identity);
        Engine.Contact(Find("Shredder"), bullet);
        // Removal shows only after a frame, so Contact alone is not enough.
        Engine.Frame();
        Assert.False(bullet.activeInHierarchy);
    }

    [Fact]
    public void TheChosenShipShowsLevelAndShieldsFollowsADragAndFires() {
        AppController.CharacterSelection = 1;
        LevelSelections.selectlevelNumer = 4;
        PlayerPreManager.SetNewSafteyShield_1(2);
        Load(3);
        Frames(2);
        Assert.Equal("Player1", Ship.name);
        // selectlevelNumer 4 is shown as "5".
        Assert.Equal("5", Text("LevelText"));
        Assert.Equal("2", Text("ShieldCount"));
        // Moving 90 pixels right gives x 1.125 and moving 80 up takes y from -3 to -2, so both
        // axes fit 80 screen pixels per world unit.
        Drag(240f, 160f, 330f, 240f);
        Assert.Equal(1.125f, Ship.transform.position.x, 3);
        Assert.Equal(-2f, Ship.transform.position.y, 3);
        var shot = PlayerScritp.beam1;
        Assert.True(shot.activeInHierarchy);
        Frames(12);
        // Within 12 frames a new shot replaces beam1, and with no spare weapon it is named
        // PlayerBullet0.
        Assert.NotSame(shot, PlayerScritp.beam1);
        Assert.Equal("PlayerBullet0", PlayerScritp.beam1.name);
    }

    [Fact]
    public void ADragStartedAboveTheLineIsIgnoredAndTheShipStaysInBounds() {
        Load(3);
        Frames(2);
        // This touch starts at y 700 and is ignored, so the ship keeps its start height of -3.
        Drag(240f, 700f, 240f, 100f);
        Assert.Equal(-3f, Ship.transform.position.y);
        // Dragging far past the corner clamps the ship at x 2.9 and y 2.
        Drag(240f, 160f, 480f, 800f);
        Assert.Equal(2.9f, Ship.transform.position.x);
        Assert.Equal(2f, Ship.transform.position.y);
    }

    [Fact]
    public void BulletsHitCoinsCountAndASpareWeaponSwitchesTheBullet() {
        Load(3);
        Frames(2);
        // An ordinary bullet and a boss bullet each count as one hit, so health reads 2.
        Hit(Ship, "bullet", 1);
        Hit(Ship, "BossBullet", 1);
        Assert.Equal(2, PlayerScritp.PlayerHealth);
        // Coins raise both the on-screen count and the saved NewCoins value.
        Hit(Ship, "Coins", 2);
        Assert.Equal("2", Text("CoinsText"));
        Assert.Equal(2, PlayerPreManager.GetNewCoins_1());
        var spare = Find("EnemyFormation").GetComponent<EnemySpawn>().Spare_FireingWeapon[2];
        // Picking up Spare_FireingWeapon[2] makes the next shot PlayerBullet2.
        Engine.Contact(Ship, Object.Instantiate(spare, new Vector3(), Quaternion.identity));
        Frames(12);
        Assert.Equal("PlayerBullet2", PlayerScritp.beam1.name);
    }

    [Fact]
    public void SegmentsGoAt10And20AndRepairsBringThemBackOnlyInTheirBand() {
        Load(3);
        Frames(2);
        var bar = Find("Bar").transform;
        // Nine hits keep the first segment; the tenth removes it. Twelve more, 22 in all, remove
        // the second.
        Hit(Ship, "bullet", 9);
        Assert.True(bar.GetChild(0).gameObject.activeSelf);
        Hit(Ship, "bullet", 1);
        Assert.False(bar.GetChild(0).gameObject.activeSelf);
        Hit(Ship, "bullet", 12);
        Assert.False(bar.GetChild(1).gameObject.activeSelf);
        // A PowerPlus5 at this point sets health to 7 and brings back only the first segment.
        Hit(Ship, "PowerPlus5", 1);
        Assert.Equal(7, PlayerScritp.PlayerHealth);
        Assert.True(bar.GetChild(0).gameObject.activeSelf);
        // After 21 more hits, PowerPlus2 and PowerPlus3 leave health at 12 and restore the second
        // segment.
        Hit(Ship, "bullet", 21);
        Hit(Ship, "PowerPlus2", 1);
        Hit(Ship, "PowerPlus3", 1);
        Assert.Equal(12, PlayerScritp.PlayerHealth);
        Assert.True(bar.GetChild(1).gameObject.activeSelf);
        Hit(Ship, "PowerPlus5", 1);
        Assert.False(bar.GetChild(0).gameObject.activeSelf);
        Assert.True(bar.GetChild(2).gameObject.activeSelf);
        // A frame later the run is still in scene 3.
        Engine.Frame();
        Assert.Equal(3, Engine.Scene);
    }

    [Fact]
    public void ThirtyFiveHitsEndTheRunAsFailed() {
        Load(3);
        Frames(2);
        // Thirty-five hits in one frame send the run to the results scene showing the failed
        // dialog.
        Hit(Ship, "bullet", 35);
        Frames(2);
        Assert.Equal(4, Engine.Scene);
        Assert.NotNull(Find("LevelFailedDB"));
        Assert.Null(Find("LevelClearDB"));
    }

    [Fact]
    public void TheFirstShieldTurnsOnAtOnceLaterOnesAreStoredAndOneLasts750Frames() {
        Load(3);
        Frames(2);
        var shield = Ship.transform.GetChild(0).gameObject;
        // With no stored shield, the collect call does nothing.
        Find("Main Camera").SendMessage("SaftySheildCollectionFun");
        Assert.False(shield.activeSelf);
        // The first pickup switches the shield on at once.
        Hit(Ship, "SafetyShield", 1);
        Assert.True(AppController.IsSheildActiv);
        // While it is on, three hits and a PowerPlus2 leave health at 0.
        Hit(Ship, "bullet", 3);
        Hit(Ship, "PowerPlus2", 1);
        Assert.Equal(0, PlayerScritp.PlayerHealth);
        // A second pickup while a shield is running is stored, making the saved count 1.
        Hit(Ship, "SafetyShield", 1);
        Assert.Equal(1, PlayerPreManager.GetNewSafteyShield_1());
        // The collect call during an active shield only sets safetyshieldCounter to 1.
        Find("Main Camera").SendMessage("SaftySheildCollectionFun");
        Assert.Equal(1, PlayerScritp.safetyshieldCounter);
        // The shield started at the pickup, so it is still on after 749 frames and off after the
        // 750th.
        Frames(749);
        Assert.True(shield.activeSelf);
        Engine.Frame();
        Assert.False(shield.activeSelf);
        Assert.False(AppController.IsSheildActiv);
        // Once the shield has expired, the collect call spends the stored shield.
        Find("Main Camera").SendMessage("SaftySheildCollectionFun");
        Assert.True(AppController.IsSheildActiv);
        Assert.Equal(0, PlayerPreManager.GetNewSafteyShield_1());
    }

    [Fact]
    public void WavesComeHalfASecondApartAndTheLastKillClearsTheLevel() {
        Load(3);
        var formation = Find("EnemyFormation").transform;
        // One warship exists by frame 20 and three by frame 80.
        Frames(20);
        Assert.Equal(1, formation.childCount);
        Frames(60);
        Assert.Equal(3, formation.childCount);
        var first = formation.GetChild(0);
        // Six hits shrink the enemy's bar to 0.875 in x, and three more destroy it.
        Hit(first.gameObject, "PlayerBullet", 6);
        Assert.Equal(0.875f, first.GetChild(0).GetChild(1).localScale.x);
        Hit(first.gameObject, "PlayerBullet", 3);
        Engine.Frame();
        Assert.Equal("5", Text("ScoreText"));
        Assert.Equal(1, EnemySpawn.DeathEnemyCount);
        // The kill scores 5, counts one death and leaves at least one pickup on screen.
        Assert.Contains(new[] { "Coins", "SpareBullet", "PowerPlus2", "PowerPlus3", "PowerPlus5", "SafetyShield" }, tag => GameObject.FindWithTag(tag) != null);
        Hit(formation.GetChild(0).gameObject, "PlayerBullet", 8);
        // After two kills, 60 frames leave one warship. Killing it brings a fresh wave of three
        // within 70 frames.
        Frames(60);
        Assert.Equal(1, formation.childCount);
        Hit(formation.GetChild(0).gameObject, "PlayerBullet", 8);
        Frames(70);
        Assert.Equal(3, formation.childCount);
        // Shooting the rest of the level clears it and saves level 1 from the fresh 0.
        Shoot("Warships", 200);
        Engine.Frame();
        Assert.Equal(4, Engine.Scene);
        Assert.NotNull(Find("LevelClearDB"));
        Assert.Equal(1, PlayerPreManager.GetLevelNumber());
    }

    /// <summary>
    /// Replaying level 2 with 5 saved keeps 5 and selects 3 next. At 60, both the saved level and
    /// the next level stay at 60.
    /// </summary>
    [Theory]
    [InlineData(2, 5, 5, 3)]
    [InlineData(60, 60, 60, 60)]
    public void AClearUnlocksOnlyFromTheHighestLevelAndNeverPast60(int level, int saved, int savedAfter, int next) {
        PlayerPreManager.SetLevelNumber(saved);
        LevelSelections.selectlevelNumer = level;
        Load(3);
        Shoot("Warships", 2000);
        Assert.Equal(4, Engine.Scene);
        Assert.Equal(savedAfter, PlayerPreManager.GetLevelNumber());
        Assert.Equal(next, LevelSelections.selectlevelNumer);
    }

    [Fact]
    public void ABossLevelClearsOnlyWhenTheBossDiesAndTheBossFiresAfterItsFlyIn() {
        PlayerPreManager.SetLevelNumber(4);
        LevelSelections.selectlevelNumer = 4;
        Load(3);
        // On saved and selected level 4, clearing the warships brings a boss and keeps the run in
        // scene 3.
        Shoot("Warships", 400);
        var boss = GameObject.FindWithTag("BossShip");
        Assert.Equal(3, Engine.Scene);
        Frames(100);
        // The boss fires nothing for 100 frames until WarshipScriptActive_Fun is sent to its
        // parent, then fires within 100 frames.
        Assert.Null(GameObject.FindWithTag("BossBullet"));
        boss.transform.parent.gameObject.SendMessage("WarshipScriptActive_Fun");
        Frames(100);
        Assert.NotNull(GameObject.FindWithTag("BossBullet"));
        // Killing the boss ends the run and saves level 5.
        Shoot("BossShip", 200);
        Assert.Equal(4, Engine.Scene);
        Assert.Equal(5, PlayerPreManager.GetLevelNumber());
    }

    [Fact]
    public void WarshipsMoveAndFireAndABumpedOneRestartsItsTimer() {
        Load(3);
        Frames(60);
        var a = Find("EnemyFormation").transform.GetChild(0);
        var b = Find("EnemyFormation").transform.GetChild(1);
        var start = a.position;
        Frames(10);
        // Warships move within 10 frames of appearing.
        Assert.NotEqual(start.y, a.position.y);
        // Colliding the child 1 objects of two warships resets both of their firing timers to 0.
        Engine.Collide(a.GetChild(1).gameObject, b.GetChild(1).gameObject);
        Assert.Equal(0f, a.GetComponent<warshipFiringScript>().time);
        Assert.Equal(0f, b.GetComponent<warshipFiringScript>().time);
        // Within 90 frames an enemy bullet exists.
        Frames(90);
        Assert.NotNull(GameObject.FindWithTag("bullet"));
    }

    [Fact]
    public void PauseResumeAndRestartWorkWithASpareWeaponOnScreenAndTheMenuButtonsLeave() {
        Load(3);
        Frames(40);
        var formation = Find("EnemyFormation");
        var firing = formation.transform.GetChild(0).GetComponent<warshipFiringScript>();
        var scroll = Find("Background").GetComponent<UnityEngine.UI.RawImage>().uvRect.y;
        // A spare weapon is put on screen first, so Restart is also checked with one present.
        formation.GetComponent<EnemySpawn>().SpareWeaponFun();
        // Escape pauses by setting timeScale to 0 and disabling firing, the player and the
        // spawner. The background has still scrolled past its value at frame 40.
        Escape();
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Find("PauseDB"));
        Assert.False(firing.enabled);
        Assert.False(Ship.GetComponent<PlayerScritp>().enabled);
        Assert.False(formation.GetComponent<EnemySpawn>().enabled);
        Assert.True(Find("Background").GetComponent<UnityEngine.UI.RawImage>().uvRect.y > scroll);
        Tap("Background", "playFun");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Find("PauseDB"));
        Assert.True(firing.enabled);
        Assert.True(Ship.GetComponent<PlayerScritp>().enabled);
        Assert.True(formation.GetComponent<EnemySpawn>().enabled);
        // Restart reloads scene 3 without a logged exception, and the old formation object is no
        // longer active.
        Tap("Background", "RestartFun");
        Assert.DoesNotContain("Exception", log.ToString());
        Assert.Equal(3, Engine.Scene);
        Assert.False(formation.activeInHierarchy);
        // Both menu buttons lead to scene 1, each tried from its own load.
        Tap("Background", "GotoMainMenu");
        Assert.Equal(1, Engine.Scene);
        Load(3);
        Tap("Background", "LevelSelectionMainMenuBtnFun");
        Assert.Equal(1, Engine.Scene);
    }

    [Fact]
    public void BulletsAndPickupsLeavingTheScreenSpentEffectsAndHitBulletsAreRemoved() {
        Load(3);
        Frames(40);
        var shredded = new[] { "bullet", "Coins", "SpareBullet", "PowerPlus2", "PowerPlus3", "PowerPlus5", "SafetyShield" };
        var gone = System.Array.ConvertAll(shredded, tag => new GameObject(tag) { tag = tag });
        var kept = new GameObject("Warship") { tag = "Warships" };
        // Every listed tag is removed by the Shredder, but a Warships-tagged object is kept.
        foreach (var other in gone) Engine.Contact(Find("Shredder"), other);
        Engine.Contact(Find("Shredder"), kept);
        var shot = PlayerScritp.beam1;
        // The player's shot vanishes once it touches a warship.
        Engine.Contact(shot, Find("EnemyFormation").transform.GetChild(0).gameObject);
        // A coin pickup spawns AnimatedCoin at x -2.5. No CoinParticle exists 55 frames later, and
        // the coin is gone by 65.
        Hit(Ship, "Coins", 1);
        Engine.Frame();
        Assert.All(gone, o => Assert.False(o.activeInHierarchy));
        Assert.True(kept.activeInHierarchy);
        Assert.False(shot.activeInHierarchy);
        Assert.Equal(-2.5f, Find("AnimatedCoin").transform.position.x);
        Frames(55);
        Assert.NotNull(Find("AnimatedCoin"));
        Assert.Null(Find("CoinParticle"));
        Frames(10);
        Assert.Null(Find("AnimatedCoin"));
        Frames(60);
        var enemyBullet = GameObject.FindWithTag("bullet");
        // An enemy bullet that touches the player's shot is also removed.
        Engine.Contact(enemyBullet, PlayerScritp.beam1);
        Engine.Frame();
        Assert.False(enemyBullet.activeInHierarchy);
    }
}
