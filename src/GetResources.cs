/*
 * Rolls random reward amounts for each game mode and adds them to the totals kept in PlayerPrefs.
 * Each mode method fills the Get fields through the Random helpers. SetResource then adds every
 * positive amount to its saved key and writes it on the matching TextMesh label. The fields keep
 * their values after saving, so viewsuccess and view2success call SetResource again and add the
 * same amounts a second or third time. Start keeps only one of buttonOk and buttonReward, chosen
 * by ShowReward.
 */
using UnityEngine;

public class GetResources : MonoBehaviour
{
	public bool ShowReward;

	public int goldGet;

	public int gemGet;

	public int fireGet;

	public int starGet;

	public int sunGet;

	public int lightningGet;

	public int waterGet;

	public int scrollGet;

	public int woodGet;

	public int rockGet;

	public int ironGet;

	public int powderGet;

	public int lavaGet;

	public int diamondGet;

	public GameObject gold;

	public GameObject gem;

	public GameObject fire;

	public GameObject star;

	public GameObject sun;

	public GameObject lightning;

	public GameObject water;

	public GameObject scroll;

	public GameObject wood;

	public GameObject rock;

	public GameObject iron;

	public GameObject powder;

	public GameObject lava;

	public GameObject diamond;

	public GameObject buttonOk;

	public GameObject buttonReward;

	private void Start()
	{
		if (ShowReward)
		{
			Destroy(buttonOk);
		}
		else
		{
			Destroy(buttonReward);
		}
	}

	public void StoryModeRes()
	{
		RandomRunesSource(2);
		RandomCraftSource(12);
		// StoryLevel is held as integer text. At level 8 the gold target is 2800, rolled in
		// 1400..2800, and the gem target is 6 + 8/4 = 8, rolled in 4..8.
		RandomGoldSource(2000 + int.Parse(PlayerPrefs.GetString("StoryLevel")) * 100);
		RandomGemSource(6 + int.Parse(PlayerPrefs.GetString("StoryLevel")) / 4);
		SetResource();
	}

	public void StoryModeResDefeat()
	{
		// With num 0 a rune can only roll 0, and since no gem roll happens here, gemGet keeps
		// whatever it held.
		RandomRunesSource(0);
		RandomCraftSource(6);
		RandomGoldSource(500 + int.Parse(PlayerPrefs.GetString("StoryLevel")) * 50);
		SetResource();
	}

	public void MultiplayerModeRes(int wins)
	{
		// MainConfig passes 1 on victory and 2 on defeat. Any other value rolls nothing and saves
		// the fields as they stand.
		if (wins == 1)
		{
			RandomRunesSource(1);
			RandomCraftSource(9);
			RandomGoldSource(800);
			RandomGemSource(1);
		}
		if (wins == 2)
		{
			RandomRunesSource(0);
			RandomCraftSource(5);
			RandomGoldSource(540);
			RandomGemSource(0);
		}
		SetResource();
	}

	public void SurvivalModeRes(int death)
	{
		int runesNum = 1;
		int craftNum = 10;
		int goldNum = 500;
		int gemNum = 0;
		if (death > 1)
		{
			gemNum = 1;
		}
		// With 7 deaths: runes 1 + 1 = 2, craft 10 + (int)8.4 = 18, gold 500 + 1400 = 1900, and
		// gems 1 + 3 = 4.
		runesNum += death / 5;
		craftNum += (int)(death * 1.2f);
		goldNum += death * 200;
		gemNum += death / 2;
		RandomRunesSource(runesNum);
		RandomCraftSource(craftNum);
		RandomGoldSource(goldNum);
		RandomGemSource(gemNum);
		SetResource();
	}

	public void SetResource()
	{
		UIData._Instance.ShowAd();
		print("aaaa游戏结束");
		// Each call adds to its saved total, so a second SetResource gives the player this roll's
		// amounts again.
		SavePref(gold, goldGet, "gold");
		SavePref(gem, gemGet, "gem");
		SavePref(fire, fireGet, "fireRune");
		SavePref(star, starGet, "starRune");
		SavePref(sun, sunGet, "sunRune");
		SavePref(lightning, lightningGet, "lightningRune");
		SavePref(water, waterGet, "waterRune");
		SavePref(scroll, scrollGet, "scrollUpgrade");
		SavePref(wood, woodGet, "wood");
		SavePref(iron, ironGet, "iron");
		SavePref(rock, rockGet, "rock");
		SavePref(powder, powderGet, "powder");
		SavePref(lava, lavaGet, "lava");
		SavePref(diamond, diamondGet, "diamond");
	}

	public void viewsuccess()
	{
		print("双倍");
		SetResource();
		GameObject.Find("Menu").GetComponent<Menu>().SetGoldGem(0, 0);
		Destroy(gameObject);
	}

	public void view2success()
	{
		print("3倍");
		// Two more calls on top of the one the mode method made, so the stored amounts are added
		// three times in all.
		SetResource();
		SetResource();
		Destroy(GameObject.Find("b_receive2"));
	}

	public void SavePref(GameObject textGo, int num, string prefName)
	{
		// Zero amounts leave both the save and the label untouched, so the label keeps its prefab
		// text and colour.
		if (num > 0)
		{
			PlayerPrefs.SetInt(prefName, PlayerPrefs.GetInt(prefName) + num);
			textGo.GetComponent<TextMesh>().text = "" + num;
			textGo.GetComponent<TextMesh>().color = Color.white;
		}
	}

	public void RandomCraftSource(int num)
	{
		// The int overload of Random.Range excludes its maximum, so num + 1 makes num reachable.
		// num 12 gives 6..12, rolled separately for each of the six materials.
		woodGet = Random.Range(num / 2, num + 1);
		rockGet = Random.Range(num / 2, num + 1);
		ironGet = Random.Range(num / 2, num + 1);
		powderGet = Random.Range(num / 2, num + 1);
		lavaGet = Random.Range(num / 2, num + 1);
		diamondGet = Random.Range(num / 2, num + 1);
	}

	public void RandomGoldSource(int num)
	{
		goldGet = Random.Range(num / 2, num + 1);
	}

	public void RandomGemSource(int num)
	{
		gemGet = Random.Range(num / 2, num + 1);
	}

	public void RandomGem100p(int num)
	{
		gemGet = num;
	}

	public void DailyReward()
	{
		// Every rune rolls 2..5, each material 25..50 and gold 4000..8000. Gems are exactly 25,
		// and there is a one-in-six chance of a scroll.
		RandomRunes100p(5);
		RandomCraftSource(50);
		RandomGoldSource(8000);
		RandomGem100p(25);
		RandomScrollChance();
		SetResource();
		GameObject.Find("Menu").GetComponent<Menu>().SetGoldGem(0, 0);
	}

	public void RandomScrollChance()
	{
		// Range(0, 6) yields 0..5, so this is one chance in six. A miss leaves scrollGet as it
		// was.
		if (Random.Range(0, 6) == 0)
		{
			scrollGet = 1;
		}
	}

	public void RandomRunesSource(int num)
	{
		// Chances per rune are fire 1 in 5, star 1 in 4, sun 1 in 3, and lightning and water 1 in
		// 2 each. A rune that misses keeps its earlier value.
		if (Random.Range(0, 5) == 0)
		{
			fireGet = Random.Range(num / 2, num + 1);
		}
		if (Random.Range(0, 4) == 0)
		{
			starGet = Random.Range(num / 2, num + 1);
		}
		if (Random.Range(0, 3) == 0)
		{
			sunGet = Random.Range(num / 2, num + 1);
		}
		if (Random.Range(0, 2) == 0)
		{
			lightningGet = Random.Range(num / 2, num + 1);
		}
		if (Random.Range(0, 2) == 0)
		{
			waterGet = Random.Range(num / 2, num + 1);
		}
	}

	public void RandomRunes100p(int num)
	{
		fireGet = Random.Range(num / 2, num + 1);
		starGet = Random.Range(num / 2, num + 1);
		sunGet = Random.Range(num / 2, num + 1);
		lightningGet = Random.Range(num / 2, num + 1);
		waterGet = Random.Range(num / 2, num + 1);
	}

	public void ScrollGet(int num)
	{
		scrollGet = 1;
	}
}
