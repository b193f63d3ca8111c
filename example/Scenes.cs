// The host's scenes. Unity would load them from scene files; here each one is built in code with the objects,
// components and placeholder data (blank sprites) that the game's scripts look up. Prefabs sit under the
// inactive "prefabs" root, so that GameObject.Find does not see them.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Reward names, in the order Rewards lays them out. Each must also be a public field of
    /// GetResources, because Rewards sets the field of that name by reflection, and GetField gives
    /// null for any other name.
    /// </summary>
    static readonly string[] rewards = { "gold", "gem", "fire", "star", "sun", "lightning", "water", "scroll", "wood", "rock", "iron", "powder", "lava", "diamond" };
    /// <summary>
    /// Character skills. ItemsPanel makes a label for each, with a value text named t_s_ plus the
    /// skill beneath it.
    /// </summary>
    static readonly string[] skills = { "maxHp", "stunLess", "lifeSteal", "speed", "backDamage", "chanceRevive", "regenHp", "critDamage" };
    /// <summary>
    /// Daily ad chests, in the order of chest types 1 to 4. UIData lists the same names and picks
    /// one by viewstate 3 to 6, so both lists must keep this order.
    /// </summary>
    static readonly string[] dailyChests = { "dailyWeaponChest", "dailyResourceChest", "dailyRunesChest", "dailyGemChest" };
    /// <summary>
    /// Inactive root for templates. Each Build makes it anew, and scripts receive its children
    /// through fields.
    /// </summary>
    static GameObject prefabs;
    /// <summary>
    /// The current scene's camera, kept so Level can add TUTORIAL2 to it.
    /// </summary>
    static GameObject camera;

    /// <summary>
    /// Stores Build as Host.Builder; Program.Run calls this before its first Host.Load.
    /// </summary>
    public static void Register()
    {
        Host.Builder = Build;
    }

    /// <summary>
    /// Builds one scene from scratch. Every scene gets the camera, UIData, the prefab root and the
    /// skin collector. The name MainMenu builds the menu, and any other name is built as a level.
    /// </summary>
    static void Build(string scene)
    {
        camera = Obj("Main Camera", null, 0, 0);
        camera.transform.localPosition = new Vector3(0, 0, -10);
        // Camera.main looks for the active object tagged MainCamera, and Program.Screen measures
        // the distance of each text from it.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        Obj("UIData", null, 0, 0).AddComponent<UIData>();
        prefabs = Obj("prefabs", null, 0, 0);
        prefabs.SetActive(false);
        Skins();
        if (scene == "MainMenu") MainMenu();
        else Level(scene);
    }

    /// <summary>
    /// Creates a named object at a position relative to its parent, or a root object when parent is
    /// null; every builder below goes through it.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, float x, float y)
    {
        var o = new GameObject(name);
        if (parent != null) o.transform.parent = parent.transform;
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    static GameObject Text(string name, GameObject parent, float x, float y, string text)
    {
        GameObject o = Obj(name, parent, x, y);
        o.AddComponent<TextMesh>().text = text;
        return o;
    }

    /// <summary>
    /// A tappable element. Its tag defaults to Button, and its Collider2D, 1 by 1 units in the
    /// stub, is what a tap at a point hits. Pass another tag to mark a craft recipe or to leave the
    /// element untagged.
    /// </summary>
    static GameObject Button(string name, GameObject parent, float x, float y, string text = "", string tag = "Button")
    {
        GameObject o = Text(name, parent, x, y, text);
        o.tag = tag;
        o.AddComponent<Collider2D>();
        o.AddComponent<SpriteRenderer>();
        return o;
    }

    static Sprite[] Sprites(int count)
    {
        var sprites = new Sprite[count];
        for (int i = 0; i < count; i++) sprites[i] = new Sprite();
        return sprites;
    }

    static void Skins()
    {
        // Four skins. Every array holds four entries in the same order, so index 2 is Knight, with
        // 50 bonus HP, for 8000. Skin 0 is free and adds nothing.
        var skins = Obj("_SkinCollector", null, 0, 0).AddComponent<SkinCollector>();
        skins.head = Sprites(4);
        skins.body = Sprites(4);
        skins.hand = Sprites(4);
        skins.leg = Sprites(4);
        skins.hpBonus = new[] { 0, 20, 50, 100 };
        skins.skinPrice = new[] { 0, 3000, 8000, 20000 };
        skins.skinName = new[] { "Stick", "Ninja", "Knight", "King" };
    }

    // GetResources on holder, with a text for each reward and the button that the rewarded ad doubles or triples.
    static GetResources Rewards(GameObject holder, string rewardButton)
    {
        var resources = holder.AddComponent<GetResources>();
        // The texts go in a grid of seven columns two units apart, starting at x -6, with one row
        // per seven rewards. Rock, at index 9, sits at (-2, 0).
        for (int i = 0; i < rewards.Length; i++)
            typeof(GetResources).GetField(rewards[i]).SetValue(resources, Text("r_" + rewards[i], holder, -6 + i % 7 * 2, 1 - i / 7, ""));
        // Without a button name, no ad button is made and ShowReward is false, as for the chest
        // popup.
        resources.ShowReward = rewardButton != null;
        if (rewardButton != null) resources.buttonReward = Button(rewardButton, holder, 0, -2.5f, "Watch ad: more rewards");
        return resources;
    }

    static void MainMenu()
    {
        // Thirty weapon templates under the prefab root, with stats and prices worked out from the
        // index.
        var weapons = Obj("_WeaponCollector", null, 0, 0).AddComponent<WeaponCollector>();
        weapons.Weapons = new GameObject[30];
        weapons.weaponPrice = new int[30];
        // For i = 25: damage 35, crit 13, disarm 5, fire 5, life steal 2, mass 3 and price 135.
        // Integer division makes crit, life steal and mass rise in steps.
        for (int i = 0; i < 30; i++)
        {
            GameObject w = Obj("Weapon " + i, prefabs, 0, 0);
            var stats = w.AddComponent<WeaponMain>();
            stats.weaponName = "Weapon " + i;
            stats.damage = 10 + i;
            stats.chanceCrit = 5 + i / 3;
            stats.stunCoeficient = 1;
            stats.chanceDisarm = i % 10;
            stats.fireDamage = i > 20 ? i - 20 : 0;
            stats.lifeSteal = i / 10;
            var body = w.AddComponent<Rigidbody2D>();
            body.mass = 1 + i / 10;
            body.drag = 0.1f;
            Obj("weap2", w, 0, 0).AddComponent<SpriteRenderer>().sprite = new Sprite();
            weapons.Weapons[i] = w;
            weapons.weaponPrice[i] = 10 + i * 5;
        }

        // The gold and gem counters start empty. Program.Screen skips empty texts, so they appear
        // only once a script fills them.
        Text("t_gold", null, -6, 4.5f, "");
        Text("t_gem", null, -3, 4.5f, "");
        Button("b_buyMoney", null, -1, 4.5f, "+");
        // The menu's only InputField; Program.Screen prints every InputField wherever it is.
        Obj("InputField", null, 4, 4.5f).AddComponent<InputField>();
        Button("b_shop", null, -6, -4.5f, "Shop");
        GameObject story = Button("b_story", null, -3, -4.5f, "Play");
        Button("b_online", null, 0, -4.5f, "Online");
        GameObject items = Button("b_items", null, 3, -4.5f, "Items");
        Obj("bg_buttonMain", null, -3, -4.5f);
        // Placed far above the view, so Screen does not print it.
        Text("redMarkerItems", items, 0, 9999, "!");

        GameObject menu = Obj("Menu", null, 0, 0);
        Menu m = menu.AddComponent<Menu>();
        menu.AddComponent<AudioSource>();
        // Only the story panel sits at the camera. The others lie 100 units apart along x, far
        // beyond the 9 units Program.Screen prints, so a panel is seen only once it or the camera
        // is moved.
        StoryPanel(Obj("story", menu, 0, 0));
        OnlinePanel(Obj("online", menu, -100, 0));
        ItemsPanel(Obj("items", menu, -200, 0), m);
        ShopPanel(Obj("shop", menu, 100, 0));
        Text("t_info", Obj("info", menu, -300, 0), 0, 2, "Stick fight: hit the enemy down with your weapon");
        SpinPanel(Obj("spin", menu, -400, 0));
        AchievementsPanel(Obj("achievements", menu, -500, 0));

        // The daily reward popup waits at y 50, out of view. For viewstate 1, UIData finds it by
        // the name WeekReward and calls viewsuccess on its GetResources, which Rewards puts on
        // this object.
        GameObject week = Obj("WeekReward", null, 0, 50);
        week.AddComponent<dailyReward>();
        Text("t_dailyReward", week, 0, 2.5f, "Daily reward");
        Rewards(week, "b_receive2dailyRew");
        Button("b_destroyParent2", week, 3, -2.5f, "OK");
    }

    static void StoryPanel(GameObject panel)
    {
        // The three mode pages share storyView. The chapter page at y 0 is in view; training at
        // 100 and survival at 200 are not.
        GameObject view = Obj("storyView", panel, 0, 0);
        Text("t_story", Obj("storyPage", view, 0, 0), 0, 2, "Story: chapter");
        Text("t_numChapter", view, 0, 1, "");
        GameObject survival = Obj("survivalPage", view, 0, 200);
        Text("t_survival", survival, 0, 2, "Survival: best kills");
        Text("t_survDeath", survival, 0, 1, "");
        Text("t_training", Obj("trainingPage", view, 0, 100), 0, 2, "Training room");
        Button("b_arrowLeft", panel, -3, 0, "<");
        Button("b_arrowRight", panel, 3, 0, ">");
        Button("b_play", panel, 0, -2, "PLAY");
        Text("t_rankPlace", panel, -7, 3, "");
        Text("t_wins", panel, -7, 2, "");
        Text("t_lose", panel, -7, 1, "");
        // The spin marker sits just off its button's corner and is visible; the achievements
        // marker starts far out of view.
        Text("redMarkerSpin", Button("b_spinMenu", panel, 7, 3, "Wheel"), 0.5f, 0.5f, "!");
        Text("redMarkerAchi", Button("b_achievements", panel, 7, 1.5f, "Achievements"), -9999, 9999, "!");
        Button("b_info", panel, 7, 0, "Info");
        Button("b_sound", panel, 7, -1.5f, "Sound");
        Button("b_insta", panel, 7, -3, "Instagram");
        Button("b_shopRew", panel, -7, -3, "Free chests");
        GameObject rate = Obj("RateItPanel", panel, -4, -1.5f);
        Text("t_rate", rate, 0, 0.5f, "Rate us?");
        Button("b_rateIt", rate, -1, -0.5f, "Rate");
        Button("b_notNow", rate, 1, -0.5f, "Not now");
        Text("tutorial_Hand", panel, 0, 50, "tap here");
    }

    static void OnlinePanel(GameObject panel)
    {
        Text("t_online", panel, 0, 3, "Multiplayer");
        Button("b_1v1", panel, -3, 1, "1 vs 1");
        Button("b_5players", panel, 0, 1, "5 players");
        Button("b_5noweapon", panel, 3, 1, "5 no weapon");
        Obj("multiplayerSelect", panel, -3, 1);
        Button("b_playMultiplayer", panel, 0, -2, "FIGHT");
    }

    static void ItemsPanel(GameObject panel, Menu menu)
    {
        Button("b_weapons", panel, -6, 3.5f, "Weapons");
        Button("b_character", panel, -3, 3.5f, "Character");
        Button("b_craft", panel, 0, 3.5f, "Craft");
        Button("b_skin", panel, 3, 3.5f, "Skins");
        Obj("itemButtonSelect", panel, -6, 3.5f);
        // Item pages are stacked 100 units apart going down: weapons at 0, character at -100,
        // craft at -200 and skins at -300.
        GameObject pages = Obj("ItemMenus", panel, 0, 0);

        GameObject weapon = Obj("0.weapon", pages, 0, 0);
        Obj("empty", Obj("itemsView", weapon, -8, 2.5f), 0, 0);
        // The pickers start at y 50, out of view.
        Obj("pickItem", weapon, 0, 50);
        Obj("weapSelect", weapon, 0, 50);
        GameObject statsPanel = Obj("statsPanel", weapon, 2, 2.5f);
        GameObject stats = Obj("itemsCharacteristics", statsPanel, 0, 0);
        stats.AddComponent<itemSelected>();
        // Stat lines are stacked half a unit apart from the top: t_weapName at 0 down to
        // t_lifeSteal at -4.5.
        string[] statTexts = { "t_weapName", "t_weaponLevel", "t_dmg", "t_crit", "t_stun", "t_disarm", "t_fly", "t_weight", "t_fireDmg", "t_lifeSteal" };
        for (int i = 0; i < statTexts.Length; i++) Text(statTexts[i], stats, 0, -0.5f * i, "");
        Text("helpLegend", statsPanel, 0, 0, "Tap a weapon to see it");
        Button("b_equip", weapon, 5.93f, -0.85f, "Equip");
        Button("b_additem", weapon, 7.5f, 2.5f, "Add");
        Button("b_upgrade", weapon, 5.9f, -2.5f, "Upgrade");
        Button("b_delete", weapon, 7.5f, -2.5f, "Delete");
        // Template for an inventory entry, tagged Item and handed to Menu through itemPrefab.
        GameObject item = Obj("item", prefabs, 0, 0);
        item.tag = "Item";
        item.AddComponent<Collider2D>();
        item.AddComponent<SpriteRenderer>();
        Obj("shadow", item, 0, 0).AddComponent<SpriteRenderer>();
        menu.itemPrefab = item;
        // upgradeWeaponPanel.SetUpgradePanel looks only at direct children by name, so t_weapName
        // and t_weaponLevel must stay directly under this panel.
        GameObject upgrade = Obj("upgradeWeaponPanel", prefabs, 0, 0);
        upgrade.AddComponent<upgradeWeaponPanel>();
        Text("t_weapName", upgrade, 0, 1.5f, "");
        Text("t_weaponLevel", upgrade, 0, 1, "");
        Button("b_destroyParent", Obj("bg", upgrade, 0, 0), 0, -1.5f, "Close");
        menu.upgradeWeaponPanel = upgrade;

        GameObject character = Obj("100.Character", pages, 0, -100);
        character.AddComponent<characterUpgrade>().upgradeEffect = Obj("upgradeEffect", prefabs, 0, 0);
        // Skill labels fill four columns three units apart, in two rows. chanceRevive, at index 5,
        // lands at (-3, -0.5), with its value text half a unit lower.
        for (int i = 0; i < skills.Length; i++) Text("t_s_" + skills[i], Text(skills[i], character, -6 + i % 4 * 3, 1.5f - i / 4 * 2, skills[i]), 0, -0.5f, "");
        Text("t_charLevel", character, -6, 2.8f, "");
        Text("t_costGemUpgrade", character, 0, -2.5f, "");
        Button("b_skillLevelUp", character, 3, -2.5f, "Level up");
        Obj("s_skillUpgrade", character, 0, 0).AddComponent<AudioSource>();

        GameObject craft = Obj("200.Craft", pages, 0, -200);
        var crafting = craft.AddComponent<mainCraftSystem>();
        crafting.createEffect = Obj("craftEffect", prefabs, 0, 0);
        GameObject view = Obj("_CraftView", craft, 0, 0);
        // Recipes are spread over three pages 20 units apart. The first two share x 0 under
        // separate objects, both named page1. The numbers are the wood, iron, rock, gold and gem
        // costs.
        Recipe(Obj("page1", view, 0, 0), "craft1", "25", -6, 20, 20, 0, 500, 0).targetFirst = true;
        Recipe(Obj("page1", view, 0, 0), "craft2", "scrollUpgrade", -4, 5, 0, 5, 100, 0).itsResource = true;
        Recipe(Obj("page2", view, -20, 0), "craft3", "27", -6, 0, 30, 30, 1000, 10);
        Recipe(Obj("page3", view, -40, 0), "craft4", "29", -6, 40, 40, 40, 5000, 20);
        Obj("selectCraft", craft, -6, 2);
        string[] need = { "t_wood", "t_iron", "t_rock", "t_powder", "t_lava", "t_diamond", "t_goldNeed", "t_gemNeed" };
        // Cost texts in a column half a unit apart, from t_wood at 2.5 down to t_gemNeed at -1.
        for (int i = 0; i < need.Length; i++) Text(need[i], craft, 2, 2.5f - 0.5f * i, "");
        Button("b_craftItem", craft, 5, -2.5f, "Craft");
        Button("b_craftListL", craft, -6, -2.5f, "<");
        Button("b_craftListR", craft, -2, -2.5f, ">");
        Text("t_craftListNum", craft, -4, -2.5f, "");
        Obj("s_blacksmith", craft, 0, 0).AddComponent<AudioSource>();
        Obj("s_click", craft, 0, 0).AddComponent<AudioSource>();

        GameObject skin = Obj("skinPage", pages, 0, -300);
        GameObject icon = Obj("skinIcon", prefabs, 0, 0);
        icon.tag = "Skin";
        icon.AddComponent<Collider2D>();
        icon.AddComponent<SpriteRenderer>();
        var one = icon.AddComponent<skinOne>();
        // The skin icon template carries its own name and cost texts, which skinOne holds.
        one.skinNames = Text("skinName", icon, 0, -0.5f, "");
        one.skinCost = Text("skinCost", icon, 0, -0.8f, "");
        GameObject skins = Obj("skins", skin, -8, 2.5f);
        skins.AddComponent<SelectSkin>().itemPrefab = icon;
        Obj("empty", skins, 0, 0);
        string[] parts = { "headSkin", "bodySkin", "hand1Skin", "hand2Skin", "leg1Skin", "leg2Skin" };
        // Part previews in two columns and three rows; hand2Skin, at index 3, is at (4, 1).
        for (int i = 0; i < parts.Length; i++) Obj(parts[i], skin, 3 + i % 2, 2 - i / 2).AddComponent<SpriteRenderer>();
        Text("t_hpSkinBonus", skin, 4, -1, "");
        Text("t_priceSkin", Button("b_buySkin", skin, 2, -2.5f, "Buy"), 0, 0.6f, "");
        Button("b_useSkin", skin, 6, -2.5f, "Use");
        Obj("pickSkin", skin, 0, 50);
        Text("currentSkin", skin, 0, 50, "in use");
    }

    static craftItem Recipe(GameObject page, string name, string weaponOrResource, float x, int wood, int iron, int rock, int gold, int gem)
    {
        // Recipe buttons are tagged CraftItem rather than Button and show their identificator as
        // text. The craftItem is returned so the caller can set its flags.
        GameObject recipe = Button(name, page, x, 2, weaponOrResource, "CraftItem");
        var craft = recipe.AddComponent<craftItem>();
        craft.identificator = weaponOrResource;
        craft.wood = wood;
        craft.iron = iron;
        craft.rock = rock;
        craft.gold = gold;
        craft.gem = gem;
        return craft;
    }

    static void ShopPanel(GameObject panel)
    {
        Button("b_offerDay", panel, -6, 3.5f, "Weapons");
        GameObject chestsTab = Button("b_chests", panel, -3, 3.5f, "Chests");
        Button("b_resources", panel, 0, 3.5f, "Resources");
        Button("b_other", panel, 3, 3.5f, "Other");
        Obj("shopButtonSelect", panel, -6, 3.5f);
        GameObject shop = Obj("ShopMenu", panel, 0, 0);
        shop.AddComponent<ShopMainMenu>();

        GameObject offers = Obj("offerPage", shop, 0, 0);
        // Four weapon offers at x -6, -2, 2 and 6, with prefsName weaponShop1 to weaponShop4.
        for (int i = 1; i <= 4; i++)
        {
            GameObject offer = Obj("weaponShop" + i, offers, -10 + i * 4, 0);
            offer.AddComponent<SpriteRenderer>();
            Obj("bgWeapon", offer, 0, 0).AddComponent<SpriteRenderer>();
            var shopWeapon = offer.AddComponent<itemShopWeapon>();
            shopWeapon.prefsName = "weaponShop" + i;
            shopWeapon.textPrice = Text("t_price", offer, 0, -1, "");
            Button("b_buyWeap", offer, 0, -2, "Buy");
        }

        // Chest popup template. ChestAnimOpen reads GetResources from its own object, so Rewards
        // is added to the chest itself; it has no ad button, only OK.
        GameObject chest = Obj("ChestOpen", prefabs, 0, 0);
        chest.AddComponent<ChestAnimOpen>();
        Text("t_chest", chest, 0, 2.5f, "Chest opened");
        Rewards(chest, null).buttonOk = Button("b_destroyParent2", chest, 0, -2.5f, "OK");

        GameObject chests = Obj("chestPage", shop, 0, -100);
        // The red marker on the Chests tab is given the four daily chest buttons as its objects.
        var marker = Text("redMarkerChests", chestsTab, 0.5f, 0.5f, "!").AddComponent<redMarker>();
        marker.objects = new GameObject[4];
        string[] labels = { "Weapon chest (ad)", "Resource chest (ad)", "Runes chest (ad)", "Gem chest (ad)" };
        // Daily chests take types 1 to 4 with amounts 1, 30, 3 and 5 and cost no gems, so no price
        // text is made. The resource chest, for example, is type 2 with amount 30.
        for (int i = 0; i < 4; i++)
            marker.objects[i] = Chest(chests, dailyChests[i], -6 + i * 4, 1, labels[i], chest, i + 1, new[] { 1, 30, 3, 5 }[i], 0).gameObject;
        // Gem chests reuse the popup; a price above zero adds the t_priceWeap text.
        Chest(chests, "gemChest1", -2, -2, "Weapon chest", chest, 1, 1, 30);
        Chest(chests, "gemChest2", 2, -2, "Resource chest", chest, 2, 40, 20);

        // The purchase entry has no popup, type or price; IAP marks it.
        Chest(Obj("resourcePage", shop, 0, -200), "iapGems", 0, 0, "1000 gems: 9.99", null, 0, 0, 0).IAP = true;
        Text("t_other", Obj("otherPage", shop, 0, -300), 0, 0, "More soon");
    }

    static dailyRewardOnButton Chest(GameObject page, string name, float x, float y, string label, GameObject prefab, int type, int amount, int price)
    {
        // Each entry is nested as page, then an object with the chest's name, then a button; the
        // chest's prefsName is that name.
        GameObject button = Button("b_shopItem", Obj(name, page, x, y), 0, 0, label);
        if (price > 0) Text("t_priceWeap", button, 0, -0.6f, "");
        var chest = button.AddComponent<dailyRewardOnButton>();
        chest.prefsName = name;
        chest.ChestOpen = prefab;
        chest.chestType = type;
        chest.chestAmount = amount;
        chest.priceGems = price;
        return chest;
    }

    static void SpinPanel(GameObject panel)
    {
        GameObject wheel = Obj("400.Ruletka", panel, 0, 1);
        wheel.AddComponent<Spin>().EffectSpin = Obj("spinEffect", prefabs, 0, 0);
        Obj("spinCircle", wheel, 0, 0).AddComponent<AudioSource>();
        Text("t_wheel", wheel, 0, 2, "Wheel of fortune");
        // the cost plane covers the free spin button while the free spin is not due
        Button("b_spin", Obj("spinCostPlane", panel, 0, -2.2f), 0, 0, "Spin: 12 gems");
        Button("b_freeSpin", panel, 0, -2.2f, "Free spin");
    }

    /// <summary>
    /// Twelve achievements in three rows of four, spaced four units across and 2.5 down; ach7 is at
    /// (2, 0).
    /// </summary>
    static void AchievementsPanel(GameObject panel)
    {
        string[] goals = { "Story level 20", "Story level 35", "Story level 50", "Story level 65", "Story level 80", "Story level 100",
            "Survival 5 kills", "Survival 10 kills", "Survival 15 kills", "Survival 20 kills", "Survival 25 kills", "Survival 35 kills" };
        for (int i = 0; i < 12; i++)
        {
            GameObject holder = Text("ach" + (i + 1), panel, -6 + i % 4 * 4, 2.5f - i / 4 * 2.5f, goals[i]);
            // The reward button is left Untagged, unlike Button's default, and keyed by the pref
            // ach1 to ach12.
            GameObject button = Button("b_achi", holder, 0, -0.8f, "", "Untagged");
            button.AddComponent<AudioSource>();
            var achievement = button.AddComponent<buttonAchivements>();
            achievement.pref = "ach" + (i + 1);
            achievement.locks = Obj("lock", button, 0, 0);
            achievement.buttn = button;
            achievement.img_reward = Obj("img_reward", button, 1.3f, 0.15f);
        }
    }

    static void Level(string scene)
    {
        // The scene name sets the mode. A name that parses as an integer, such as 12, is story;
        // one ending in Survival is survival; one containing multiplayer is multiplayer.
        var config = Obj("MainConfig", null, 0, 0).AddComponent<MainConfig>();
        config.StoryMode = int.TryParse(scene, out int level);
        config.survival = scene.EndsWith("Survival");
        config.multiplayerMode = scene.Contains("multiplayer");
        config.startFight = true;
        if (scene == "2") camera.AddComponent<TUTORIAL2>().step = 99;
        if (config.survival)
        {
            // Survival needs 999 deaths to win and shows a death counter text.
            config.deathForWin = 999;
            Text("t_death", null, 0, 4, "");
        }
        GameObject canvas = Obj("Canvas", null, 0, 0);
        Obj("Joystick", canvas, -6, -3);
        Obj("releaseButton", canvas, 6, -3).AddComponent<Button>();
        Obj("ButtonReleaseWeap", canvas, 6, -3);
        GameObject pause = Obj("pauseMenu", null, 0, 999);
        Text("t_pause", pause, 0, 2, "Pause");
        Button("b_play", pause, -3, 0, "Resume");
        Button("b_exit", pause, 0, 0, "Exit");

        // One enemy by default, three in survival and four when the name contains multiplayer5;
        // players[0] is always the hero.
        int enemies = config.survival ? 3 : scene.Contains("multiplayer5") ? 4 : 1;
        config.players = new GameObject[enemies + 1];
        config.players[0] = Fighter("HERO", "hero", -3, 0, false);
        // Enemies stand at x 3, stacked two units apart from y 0, so ENEMY3 is at y 4.
        for (int i = 1; i <= enemies; i++) config.players[i] = Fighter("ENEMY" + i, "enemy" + i, 3, 2 * i - 2, true);

        config.victoryMainPrefab = EndLevel("victory", "Victory", "b_nextLevel");
        config.defeatMainPrefab = EndLevel("defeat", "Defeat", "b_restart");
        // Scenes 5 and 10 show a bonus dialog in place of the victory screen. The dialog is built
        // inactive and keeps the victory screen as endLevelPref; 10 gives a scroll and 5 a weapon.
        if (scene == "5" || scene == "10") config.victoryMainPrefab = Dialog(scene == "10", config.victoryMainPrefab);
    }

    /// <summary>
    /// Builds a fighter and returns its body, not the root. Stats sits on the root and Controll on
    /// a direct child, the layout Stats.DoDamage and WeaponMain rely on: damage goes to the parent
    /// of the body hit, and stun to each direct child with Controll.
    /// </summary>
    static GameObject Fighter(string root, string name, float x, float y, bool bot)
    {
        GameObject fighter = Obj(root, null, x, y);
        Stats health = fighter.AddComponent<Stats>();
        health.hp = health.maxHp = 100;
        GameObject body = Obj(name + "Body", fighter, 0, 0);
        var controll = body.AddComponent<Controll>();
        controll.speed = 10;
        controll.bot = bot;
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<Collider2D>();
        body.AddComponent<SpriteRenderer>();
        Obj("bashEffect", body, 0, 1).SetActive(false);
        foreach (string part in new[] { "FOOT", "HAND", "HEAD" })
        {
            GameObject limbs = Obj(part, fighter, 0, 0);
            Obj(part.ToLower() + "1", limbs, -0.2f, 0).AddComponent<SpriteRenderer>();
            Obj(part.ToLower() + "2", limbs, 0.2f, 0).AddComponent<SpriteRenderer>();
        }
        // The hero at x -3 holds its weapon to the right and bots at x 3 hold theirs to the left.
        // The sword does 40 damage and the club 20.
        GameObject weapon = Obj(name + "Weapon", fighter, bot ? -0.8f : 0.8f, 0);
        var stats = weapon.AddComponent<WeaponMain>();
        stats.player = body;
        stats.weaponName = bot ? "Club" : "Sword";
        stats.damage = bot ? 20 : 40;
        stats.stunCoeficient = 1;
        weapon.AddComponent<Rigidbody2D>();
        weapon.AddComponent<DistanceJoint2D>();
        weapon.AddComponent<Collider2D>();
        weapon.AddComponent<SpriteRenderer>();
        controll.weapon = weapon;
        return body;
    }

    static GameObject EndLevel(string name, string title, string next)
    {
        // End screen template. Its GetResources sits on the child named resources, which
        // victoryMainPrefab.resurces points to; UIData and NewWeaponBonusScroll pay ad and scroll
        // rewards through that field.
        GameObject end = Obj(name, prefabs, 0, 0);
        Text("t_result", end, 0, 3.5f, title);
        GameObject resources = Obj("resources", end, 0, 0);
        Rewards(resources, "b_receive2");
        end.AddComponent<victoryMainPrefab>().resurces = resources;
        Button(next, end, 3, -3.5f, next == "b_restart" ? "Restart" : "Next level");
        Button("b_exit", end, -3, -3.5f, "Menu");
        return end;
    }

    static GameObject Dialog(bool scroll, GameObject victory)
    {
        GameObject dialog = Obj("Dialog", null, 0, 0);
        GameObject chest = Obj(scroll ? "ChestOpenScrollInGame(Clone)" : "ChestOpenInGame(Clone)", dialog, 0, 0);
        Text("t_bonus", chest, 0, 2, scroll ? "Bonus: an upgrade scroll" : "Bonus: a new weapon");
        // The scroll dialog offers only OK; the weapon dialog offers Equip for item 5 as well as
        // OK.
        if (scroll)
        {
            dialog.AddComponent<NewWeaponBonusScroll>().endLevelPref = victory;
            Button("b_destroyParent2", chest, 0, -2, "OK");
        }
        else
        {
            var bonus = dialog.AddComponent<NewWeaponBonus>();
            bonus.endLevelPref = victory;
            bonus.numItem = 5;
            Button("b_equip", chest, -2, -2, "Equip");
            Button("b_destroyParent", chest, 2, -2, "OK");
        }
        dialog.SetActive(false);
        return dialog;
    }
}
