using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void FirstLaunchSetsUpThePlayer()
    {
        string screen = Fresh();
        // On first launch the player gets 2000 gold, 15 gems, chapter 1, rank place 99 and a
        // random four-digit name. Item 1 is owned and equipped.
        Assert.Contains("t_gold: 2000\n", screen);
        Assert.Contains("t_gem: 15\n", screen);
        Assert.Contains("t_numChapter: 1\n", screen);
        Assert.Contains("t_rankPlace: 99\n", screen);
        Assert.Matches("InputField: Player [0-9]{4}\n", screen);
        Assert.Equal("1", PlayerPrefs.GetString("weapon"));
        Assert.Equal("1", PlayerPrefs.GetString("items"));
    }

    [Fact]
    public void MenuNavigation()
    {
        Fresh("b_items", "b_craft");
        Assert.Equal(200, MenuScript.transform.position.x);
        Assert.Equal(200, GameObject.Find("ItemMenus").transform.localPosition.y);
        Do("b_shop", "b_chests");
        Assert.Equal(-100, MenuScript.transform.position.x);
        Assert.Equal(100, GameObject.Find("ShopMenu").transform.localPosition.y);
        Do("b_story", "b_arrowRight");
        Assert.EndsWith("Survival", MenuScript.sceneNameLoad);
        Do("b_arrowRight");
        Assert.Equal("TrainingRoom", MenuScript.sceneNameLoad);
        Do("b_online", "b_5noweapon");
        Assert.Equal("multiplayer5nw", PlayerPrefs.GetString("MultiplayerMode"));
        Do("b_sound");
        Assert.Equal(0, AudioListener.volume);
        Host.Frame();
        // The sound button shrinks to 0.9 for a frame and is back to 1 within 0.2 s.
        Assert.Equal(0.9f, GameObject.Find("b_sound").transform.localScale.x, 3);
        Host.Wait(0.2f);
        Assert.Equal(1, GameObject.Find("b_sound").transform.localScale.x, 3);
        Do("b_rateIt");
        Assert.True(GameObject.Find("RateItPanel") == null);
        Do("b_insta");
        // b_insta pays after 3 seconds: 3000 gold and 40 gems.
        Host.Wait(3);
        Assert.Equal(5000, Int("gold"));
        Assert.Equal(55, Int("gem"));
    }

    [Fact]
    public void PlayLoadsTheChosenScene()
    {
        Fresh("b_play");
        Assert.Equal("1", Application.loadedLevelName);
        Again("b_arrowRight", "b_play");
        // Survival scene names start with a digit from 1 to 5.
        Assert.Matches("^[1-5]Survival$", Application.loadedLevelName);
        Again("b_arrowLeft", "b_play");
        Assert.Equal("TrainingRoom", Application.loadedLevelName);
        Again("b_online", "b_5players", "b_playMultiplayer");
        Assert.Matches("^[1-5]multiplayer5$", Application.loadedLevelName);
    }

    [Fact]
    public void WeaponsInventory()
    {
        Fresh("b_items", "b_additem", "itemsView/2");
        // The first field of an item string is the weapon type.
        string weaponName = "Weapon " + PlayerPrefs.GetString("2").Split(';')[0];
        Assert.Equal(weaponName, Text("t_weapName"));
        // Deleting the equipped weapon is refused, so items stay "1;2".
        Do("b_equip", "itemsView/2", "b_delete");
        Assert.Equal("2", PlayerPrefs.GetString("weapon"));
        Assert.Equal("1;2", PlayerPrefs.GetString("items"));
        Do("itemsView/1", "b_delete");
        Assert.Equal("2", PlayerPrefs.GetString("items"));
        Assert.True(GameObject.Find("itemsView/1") == null);
        // The third field is the level shown on the upgrade panel.
        PlayerPrefs.SetString("2", "3;0;4;0;0;0;0;0;0");
        Do("itemsView/2", "b_upgrade");
        Assert.Equal("Weapon 3", Text("upgradeWeaponPanel(Clone)/t_weapName"));
        Assert.Equal("4", Text("upgradeWeaponPanel(Clone)/t_weaponLevel"));
    }

    [Fact]
    public void SkillLevelUpCostsGems()
    {
        // With 15 gems the level-up is refused, and the button stays untagged.
        Fresh("b_items", "b_character", "b_skillLevelUp");
        Assert.Equal(1, Int("charLevel"));
        Assert.Equal("Untagged", GameObject.Find("b_skillLevelUp").tag);
        PlayerPrefs.SetInt("gem", 100);
        Again("b_items", "b_character", "b_skillLevelUp");
        Assert.Equal(2, Int("charLevel"));
        // Level 2 costs 32 gems (100 to 68), and the next one costs 34.
        Assert.Equal(68, Int("gem"));
        Assert.Equal("34", Text("t_costGemUpgrade"));
        int skills = 0;
        foreach (string skill in new[] { "maxHp", "stunLess", "lifeSteal", "speed", "backDamage", "chanceRevive", "regenHp", "critDamage" })
            skills += Int(skill);
        // Each level-up raises exactly one skill by one.
        Assert.Equal(1, skills);
        // gems spent on the wheel after the menu opened
        PlayerPrefs.SetInt("gem", 40);
        // The wheel spends 12 gems, leaving 28, which is below 34. The level-up price is checked
        // at the tap, not when the menu opened.
        Again("b_spinMenu", "b_spin", "b_items", "b_character", "b_skillLevelUp");
        Assert.Equal(2, Int("charLevel"));
        Assert.Equal(28, Int("gem"));
    }

    [Fact]
    public void CraftingMakesWeaponsAndResources()
    {
        Fresh();
        PlayerPrefs.SetInt("wood", 30);
        PlayerPrefs.SetInt("iron", 30);
        PlayerPrefs.SetInt("rock", 5);
        // Recipe craft1 needs 20 wood, shown as "30 / 20".
        Again("b_items", "b_craft", "craft1");
        Assert.Equal("30 / 20", Text("t_wood"));
        Do("b_craftItem", "craft2", "b_craftItem");
        Assert.Equal("1;2", PlayerPrefs.GetString("items"));
        Assert.StartsWith("25;crafted;", PlayerPrefs.GetString("2"));
        // The two crafts together use 25 wood and 600 gold. Craft2 yields a scroll.
        Assert.Equal(1, Int("scrollUpgrade"));
        Assert.Equal(5, Int("wood"));
        Assert.Equal(1400, Int("gold"));
        Do("b_craftListR");
        // The recipe list wraps at both ends of its three pages.
        Assert.Equal("2 / 3", Text("t_craftListNum"));
        Do("b_craftListL", "b_craftListL");
        Assert.Equal("3 / 3", Text("t_craftListNum"));
    }

    [Fact]
    public void SkinsAreBoughtAndWornInAFight()
    {
        Fresh();
        PlayerPrefs.SetInt("gold", 5000);
        Again("b_items", "b_skin", "skins/1", "b_buySkin");
        // Skin 1 costs 3000 gold. Buying it also wears it.
        Assert.Equal(2000, Int("gold"));
        Assert.Equal(1, Int("s1"));
        Assert.Equal(1, Int("curSkin"));
        Again("b_play");
        Assert.Equal(120, Get<Stats>("HERO").maxHp);
        Assert.Same(Get<SkinCollector>("_SkinCollector").body[1], Get<SpriteRenderer>("heroBody").sprite);
    }

    [Fact]
    public void WeaponShopSellsForGems()
    {
        Fresh("b_shop", "weaponShop3/b_buyWeap");
        // With 15 gems the weapon is not bought and no gems are taken.
        Assert.Equal(200, GameObject.Find("ShopMenu").transform.localPosition.y);
        Assert.Equal(15, Int("gem"));
        PlayerPrefs.SetInt("gem", 500);
        Again("b_shop", "weaponShop3/b_buyWeap");
        Assert.Equal(500 - Get<WeaponCollector>("_WeaponCollector").weaponPrice[Int("weaponShop3")], Int("gem"));
        Assert.Equal(Int("weaponShop3") + ";0;0;0;0;0;0;0;0", PlayerPrefs.GetString("2"));
        // A bought offer leaves the shop.
        Assert.True(GameObject.Find("weaponShop3") == null);
    }

    [Fact]
    public void ChestsOpenAndPay()
    {
        Fresh("b_shop", "b_chests", "dailyGemChest/b_shopItem");
        // The daily gem chest gives 5 gems and records the day.
        Assert.Equal(20, Int("gem"));
        Assert.Equal(Today, Int("dailyGemChest"));
        Again("b_shop", "b_chests", "dailyWeaponChest/b_shopItem", "gemChest2/b_shopItem", "iapGems/b_shopItem");
        Assert.True(GameObject.Find("dailyGemChest/b_shopItem") == null);
        Assert.Equal("1;2", PlayerPrefs.GetString("items"));
        Assert.Equal(0, Int("gem"));
        Assert.InRange(Int("wood"), 20, 40);
    }

    [Fact]
    public void SpinWheel()
    {
        // The free spin has not paid by 2.4 s. It pays by 2.6 s, either 4000 gold or some
        // resource.
        Fresh("b_spinMenu", "b_freeSpin", "wait", "2.4");
        int[] before = { Int("gold"), Int("wood") + Int("iron") + Int("lava") + Int("rock") + Int("diamond") + Int("powder") + Int("scrollUpgrade") };
        Assert.Equal(new[] { 2000, 0 }, before);
        Host.Wait(0.2f);
        Assert.True(Int("gold") == 6000 || Int("wood") + Int("iron") + Int("lava") + Int("rock") + Int("diamond") + Int("powder") + Int("scrollUpgrade") > 0);
        Assert.Equal(15, Int("gem"));
        Again("b_spinMenu", "b_freeSpin");
        // A second spin on the same day costs 12 gems (15 to 3).
        Assert.Equal(3, Int("gem"));
        Host.Wait(6);
        // With 3 gems a paid spin sends the player to the shop instead.
        Do("b_spin");
        Assert.Equal(-100, MenuScript.transform.position.x);
        Assert.Equal(200, GameObject.Find("ShopMenu").transform.position.y);
    }

    [Fact]
    public void AchievementIsClaimedOnce()
    {
        Fresh();
        PlayerPrefs.SetInt("SurvDeath", 5);
        // Achievement 7 unlocks at 5 survival deaths. It pays 3000 gold and 10 gems once, and
        // state 2 means claimed.
        Again("b_achievements", "ach7/b_achi", "ach7/b_achi");
        Assert.Equal(5000, Int("gold"));
        Assert.Equal(25, Int("gem"));
        Assert.Equal(2, Int("ach7"));
        Assert.Equal(0, Int("ach8"));
    }

    [Fact]
    public void DailyRewardOncePerDayDoubledByAnAd()
    {
        Fresh();
        Assert.Equal(2000, Int("gold"));
        // A plain Launch pays the daily reward: 4000 to 8000 gold and 25 gems.
        Launch();
        int paid = Int("gold") - 2000;
        Assert.InRange(paid, 4000, 8000);
        Assert.Equal(40, Int("gem"));
        Do("b_receive2dailyRew");
        // The ad pays the gold again, so the reward is doubled.
        Assert.Equal(2000 + 2 * paid, Int("gold"));
        Assert.Equal(65, Int("gem"));
        Launch();
        // A second start on the same day pays nothing.
        Assert.Equal(2000 + 2 * paid, Int("gold"));
        Assert.True(GameObject.Find("WeekReward") == null);
    }

    [Fact]
    public void RedMarkerGoesWithWhatItPointsAt()
    {
        Fresh("b_shop", "b_chests", "dailyWeaponChest/b_shopItem", "dailyResourceChest/b_shopItem", "dailyRunesChest/b_shopItem");
        Assert.NotNull(GameObject.Find("redMarkerChests"));
        Do("dailyGemChest/b_shopItem");
        // The marker is only removed on the next frame.
        Host.Frame();
        Assert.Null(GameObject.Find("redMarkerChests"));
    }
}
