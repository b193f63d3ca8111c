/*
 * Plays whole levels through Game: each test starts the program with tap, move and hit commands,
 * then checks what the fight and end-level screens leave in the scene and in PlayerPrefs. Again
 * starts the game again on the saved prefs, so a test can seed a value before the next start.
 */
using UnityEngine;
using Xunit;
using static Game;

public class FightTests
{
    [Fact]
    public void FightMovesHitsStunsDropsAndPicksUp()
    {
        Fresh();
        PlayerPrefs.SetInt("maxHp", 2);
        Again("b_play", "move", "1", "0", "wait", "1", "hit", "heroWeapon", "enemy1Body", "release");
        Assert.InRange(GameObject.Find("heroBody").transform.position.x, -1.5f, -0.5f);
        // A maxHp pref of 2 is expected to give the hero 120 max hp.
        Assert.Equal(120, Get<Stats>("HERO").maxHp);
        Assert.Equal(60, Get<Stats>("ENEMY1").hp);
        Assert.True(Get<Controll>("enemy1Body").stun > 0.9f);
        Controll hero = Get<Controll>("heroBody");
        // After its hit the hero has dropped the weapon: while it has no owner, its hit on the
        // enemy leaves hp at 60, and touching the hero picks it up again with the joint enabled.
        Assert.Null(hero.weapon);
        Assert.Null(Get<WeaponMain>("heroWeapon").player);
        Hit("heroWeapon", "enemy1Body");
        Assert.Equal(60, Get<Stats>("ENEMY1").hp);
        Hit("heroWeapon", "heroBody");
        Assert.Same(GameObject.Find("heroWeapon"), hero.weapon);
        Assert.True(Get<DistanceJoint2D>("heroWeapon").enabled);
        Assert.Null(Get<OnWeapon>("heroWeapon"));
    }

    [Fact]
    public void StoryVictoryPaysAndNextLevelLoads()
    {
        Fresh(Fight(new[] { "b_play" }, ("heroWeapon", "enemy1Body", 3)));
        Assert.Equal("2", PlayerPrefs.GetString("StoryLevel"));
        int gold = Int("gold");
        // The victory screen shows the gold earned over the starting 2000, and b_receive2 adds
        // that amount twice more; for example, gold 2300 shows 300 and ends at 2900.
        Assert.Equal(gold - 2000, int.Parse(Text("victoryMainPrefab/resources/r_gold")));
        Do("b_receive2");
        Assert.Equal(gold + 2 * (gold - 2000), Int("gold"));
        Do("b_nextLevel");
        Host.Frame();
        Assert.Equal("2", Application.loadedLevelName);
    }

    [Fact]
    public void BonusDialogsComeBeforeTheVictory()
    {
        Fresh();
        PlayerPrefs.SetString("StoryLevel", "5");
        // At story level 5 a bonus dialog comes before the victory screen; equipping its weapon
        // stores item 2 in the format NewWeaponBonus writes.
        Again(Fight(new[] { "b_play" }, ("heroWeapon", "enemy1Body", 3)));
        Assert.Null(GameObject.Find("victoryMainPrefab"));
        Do("b_equip");
        Assert.NotNull(GameObject.Find("victoryMainPrefab"));
        Assert.Null(GameObject.Find("ChestOpenInGame(Clone)"));
        Assert.Equal("1;2", PlayerPrefs.GetString("items"));
        Assert.Equal("2", PlayerPrefs.GetString("weapon"));
        Assert.Equal("5;0;0;0;0;0;0;0;0", PlayerPrefs.GetString("2"));
        PlayerPrefs.SetString("StoryLevel", "10");
        Again();
        Assert.Equal(2.16f, Get<Transform>("redMarkerItems").localPosition.y, 3);
        Do("b_play");
        Hit("heroWeapon", "enemy1Body", 3);
        Do("b_destroyParent2", "b_receive2");
        Assert.Equal("1", Text("victoryMainPrefab/resources/r_scroll"));
        Assert.Equal(1, Int("scrollUpgrade"));
        Assert.Equal("11", PlayerPrefs.GetString("StoryLevel"));
    }

    [Fact]
    public void LevelMenusPauseResumeRestartExit()
    {
        // Pausing through a message stops time and hides the Canvas, and the printed pause menu
        // has no restart button.
        Assert.DoesNotContain("b_restart", Fresh("b_play", "send", "MainConfig", "PauseStart"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(GameObject.Find("Canvas"));
        Do("b_play");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(999, GameObject.Find("pauseMenu").transform.localPosition.y);
        Hit("enemy1Weapon", "heroBody", 5);
        Do("b_restart");
        Host.Frame();
        Assert.Equal("1", Application.loadedLevelName);
        Hit("heroWeapon", "enemy1Body", 3);
        Assert.NotNull(GameObject.Find("victoryMainPrefab"));
        Do("b_exit");
        Host.Frame();
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
