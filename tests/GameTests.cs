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
        var boss = Find("EnemyFormation").GetComponent<EnemySpawn>().BossShipArray[1].transform.GetChild(0);
        var bullet = Object.Instantiate(boss.GetComponent<warshipFiringScript>().BulletPref, new Vector3(0f, -6f, 0f), Quaternion.identity);
        Engine.Contact(Find("Shredder"), bullet);
        Engine.Frame();
        Assert.False(bullet.activeInHierarchy);
    }

    [Fact]
    public void PauseResumeAndRestartWorkWithASpareWeaponOnScreen() {
        Load(3);
        Frames(40);
        Find("EnemyFormation").GetComponent<EnemySpawn>().SpareWeaponFun();
        Escape();
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Find("PauseDB"));
        Tap("Background", "playFun");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Find("PauseDB"));
        Tap("Background", "RestartFun");
        Assert.DoesNotContain("Exception", log.ToString());
    }
}
