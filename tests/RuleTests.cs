/*
 * Checks the game's rules on saved data: item ids, crafting and skin costs, achievement
 * thresholds, survival and multiplayer payouts, and hero regeneration. Most tests seed PlayerPrefs
 * after Fresh and then start again with Again.
 */
using UnityEngine;
using Xunit;
using static Game;

public class RuleTests
{
    [Fact]
    public void ItemStringsAddAndDeleteInOrder()
    {
        Fresh("b_items", "b_additem", "b_additem");
        Assert.Equal("1;2;3", PlayerPrefs.GetString("items"));
        // A new item gets a type from 10 to 24 and eight zero fields.
        Assert.Matches("^(1[0-9]|2[0-4]);0;0;0;0;0;0;0;0$", PlayerPrefs.GetString("3"));
        Do("itemsView/2", "b_delete", "b_additem");
        // The deleted id 2 is not reused; the next item gets 4.
        Assert.Equal("1;3;4", PlayerPrefs.GetString("items"));
        Assert.NotNull(GameObject.Find("skins/2"));
        Do("itemsView/3", "b_equip", "itemsView/1", "b_delete");
        // Deleting item 1 leaves the equipped weapon at 3.
        Assert.Equal("3;4", PlayerPrefs.GetString("items"));
        Assert.Equal("3", PlayerPrefs.GetString("weapon"));
    }

    [Fact]
    public void OneMissingResourceBlocksTheCraft()
    {
        Fresh();
        PlayerPrefs.SetInt("wood", 20);
        PlayerPrefs.SetInt("iron", 19);
        Again("b_items", "b_craft", "craft1", "b_craftItem");
        // Iron at 19, one short, untags and greys out the craft button and turns the iron count
        // red, while items and wood stay unchanged.
        Assert.Equal("Untagged", GameObject.Find("b_craftItem").tag);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), Get<SpriteRenderer>("b_craftItem").color);
        Assert.Equal(Color.red, Get<TextMesh>("t_iron").color);
        Assert.Equal(Color.green, Get<TextMesh>("t_wood").color);
        Assert.Equal("1", PlayerPrefs.GetString("items"));
        Assert.Equal(20, Int("wood"));
        // gems spent on a skill after the recipe was picked
        PlayerPrefs.SetInt("gem", 40);
        PlayerPrefs.SetInt("iron", 30);
        PlayerPrefs.SetInt("rock", 30);
        Again("b_items", "b_craft", "b_craftListR", "craft3", "b_character", "b_skillLevelUp", "b_craft", "b_craftItem");
        // Levelling the skill takes 32 of the 40 gems, so the recipe picked earlier is no longer
        // crafted.
        Assert.Equal(8, Int("gem"));
        Assert.Equal("1", PlayerPrefs.GetString("items"));
    }

    [Fact]
    public void SkinShortOfGoldCannotBeBought()
    {
        Fresh("b_items", "b_skin", "skins/1", "b_buySkin");
        Assert.Equal("Untagged", GameObject.Find("b_buySkin").tag);
        // The starting 2000 gold is too little for skin 1: the button stays untagged and nothing
        // is spent.
        Assert.Equal(2000, Int("gold"));
        Assert.Equal(0, Int("s1"));
        Do("skins/0");
        Assert.Null(GameObject.Find("b_buySkin"));
        Assert.NotNull(GameObject.Find("b_useSkin"));
        // gold spent on a craft after the skin was picked
        PlayerPrefs.SetInt("gold", 3000);
        PlayerPrefs.SetInt("wood", 20);
        PlayerPrefs.SetInt("iron", 20);
        Again("b_items", "b_skin", "skins/1", "b_craft", "craft1", "b_craftItem", "b_skin", "b_buySkin");
        // The craft costs 500 of the 3000 gold, and the skin picked before it is then not bought.
        Assert.Equal(2500, Int("gold"));
        Assert.Equal(0, Int("s1"));
    }

    [Fact]
    public void AchievementThresholds()
    {
        Fresh();
        PlayerPrefs.SetString("StoryLevel", "21");
        PlayerPrefs.SetInt("SurvDeath", 4);
        Again();
        // Story level 21 with 4 survival deaths reaches only the first of the checked
        // achievements, and ach7's button stays untagged.
        Assert.Equal(1, Int("ach1"));
        Assert.Equal(0, Int("ach2"));
        Assert.Equal(0, Int("ach7"));
        Assert.Equal("Button", GameObject.Find("ach1/b_achi").tag);
        Assert.Equal("Untagged", GameObject.Find("ach7/b_achi").tag);
    }

    [Fact]
    public void SurvivalPaysByKillsAndKeepsTheBest()
    {
        Fresh();
        PlayerPrefs.SetInt("SurvDeath", 10);
        // The right arrow then play enters survival; two kills before the hero dies pay 450 to 900
        // gold and 1 or 2 gems, and SurvDeath keeps its better 10.
        Again(Fight(new[] { "b_arrowRight", "b_play" }, ("heroWeapon", "enemy1Body", 3), ("heroWeapon", "enemy2Body", 3), ("enemy3Weapon", "heroBody", 5)));
        Assert.Equal("2", Text("t_death"));
        Assert.Null(GameObject.Find("ENEMY1"));
        Assert.InRange(int.Parse(Text("defeatMainPrefab/resources/r_gold")), 450, 900);
        Assert.InRange(int.Parse(Text("defeatMainPrefab/resources/r_gem")), 1, 2);
        Assert.Equal(10, Int("SurvDeath"));
    }

    [Fact]
    public void MultiplayerCountersAndWinCoefBounds()
    {
        Fresh();
        PlayerPrefs.SetInt("winCoef", 15);
        Again(Fight(new[] { "b_online", "b_playMultiplayer" }, ("heroWeapon", "enemy1Body", 3)));
        Assert.Equal(1, Int("wins"));
        // A win keeps winCoef at its upper bound of 15 and puts rank between 108 and 120.
        Assert.Equal(15, Int("winCoef"));
        Assert.InRange(Int("rank"), 108, 120);
        PlayerPrefs.SetInt("winCoef", 0);
        Again(Fight(new[] { "b_online", "b_playMultiplayer" }, ("enemy1Weapon", "heroBody", 5)));
        Assert.Equal(1, Int("lose"));
        // A loss leaves winCoef at its lower bound of 0.
        Assert.Equal(0, Int("winCoef"));
    }

    [Fact]
    public void HeroRegensUpToMaxAndDiesOnce()
    {
        Fresh();
        PlayerPrefs.SetInt("regenHp", 5);
        Again(Fight(new[] { "b_online", "b_playMultiplayer" }, ("enemy1Weapon", "heroBody", 1)));
        // One enemy hit takes the hero from 100 to about 80, and six seconds of regen stop at the
        // 100 max.
        Assert.Equal(80, Get<Stats>("HERO").hp, 0.5);
        Host.Wait(6);
        Assert.Equal(100, Get<Stats>("HERO").hp);
        Hit("enemy1Weapon", "heroBody", 7);
        // Seven more hits kill the hero once: one loss and a single end screen.
        Assert.Equal(1, Int("lose"));
        Assert.Single(Object.FindObjectsOfType<victoryMainPrefab>());
    }
}
