/*
 * Drives a Unity main menu scene and keeps the player's progress and weapon inventory in
 * PlayerPrefs. Awake seeds default values on the very first run, and Start copies saved values
 * into the labels and restores the inventory. Each frame, Update turns mouse clicks into a 2D
 * raycast and sends hits on "Button" objects to HitButton, whose name checks move panels, spend
 * currencies, load scenes or edit the inventory. The inventory is a ';'-separated list of numeric
 * ids in "items". Each id is also a PlayerPrefs key whose value is a ';'-separated record.
 * UpdateItemsView rebuilds the item grid from these, and each cell is named after its id.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Menu : MonoBehaviour {

	/// <summary>
	/// Scene that b_play loads; set in Start and by StoryModeType.
	/// </summary>
	public string sceneNameLoad;
	/// <summary>
	/// Inventory ids joined by ';', e.g. "1;2;5"; loaded from and saved to the "items" PlayerPrefs
	/// key.
	/// </summary>
	public string items;
	public string itemOne;

	/// <summary>
	/// Highest id given out so far; new items take lastItem + 1, so ids are not reused after a
	/// delete.
	/// </summary>
	public int lastItem;
	/// <summary>
	/// Name of the last clicked item cell, which is its inventory id.
	/// </summary>
	private string selectedItem;
	/// <summary>
	/// Id of the equipped item, mirrored from the "weapon" PlayerPrefs key.
	/// </summary>
	private string weapon;

	public GameObject itemPrefab;
	public GameObject upgradeWeaponPanel;
	private GameObject pickItem;
	private GameObject bg_buttonMain;
	private GameObject weapSelect;

	// Use this for initialization
	void Awake () {
		print ("Menu11111111111111111111111");
		// Must be found before AddWeaponItem below, because UpdateItemsView moves this marker.
		weapSelect = GameObject.Find ("weapSelect");
		print ("Menu12222222222222222222222222");

		// GetInt returns 0 for a missing key, so this branch runs only until "firstStart" is set
		// to 1 below.
		if (PlayerPrefs.GetInt ("firstStart") == 0) {

			PlayerPrefs.SetInt ("noads", 1);

			PlayerPrefs.SetInt ("DoWeapRew", -2);
			PlayerPrefs.SetString ("MultiplayerMode", "multiplayer1v1");

			PlayerPrefs.SetString ("Name", "Player " + Random.Range (3111, 9878));
			PlayerPrefs.SetInt ("gold", 2000);
			PlayerPrefs.SetInt ("gem", 15);
			PlayerPrefs.SetInt ("charLevel", 1);
			PlayerPrefs.SetInt ("s0", 1);

			// Gives the starting weapon with index 1; since "weapon" is still empty on a first
			// run, AddWeaponItem also equips it.
			AddWeaponItem (1);

			PlayerPrefs.SetString ("StoryLevel", "1");
			PlayerPrefs.SetInt ("firstStart", 1);

			PlayerPrefs.SetInt ("rank", 99);
			print ("Menu333333333333333333333333333");


			if (GameObject.Find ("WeekReward")) {
				Destroy (GameObject.Find ("WeekReward"));
				print ("Menu444444444444444444444444444");

			}
				
			print ("Mene5555555555555555555");
			print ("Mene66666666666666666666666");

			//moving start hand
			GameObject.Find ("tutorial_Hand").transform.position = new Vector3 (0, 0, 0);
			print ("Mene7777777777777777777777");

		} else {
			Destroy (GameObject.Find ("tutorial_Hand"));
		}
	}

	void Start () {

		if (PlayerPrefs.GetString ("MultiplayerMode") == "") {
			PlayerPrefs.SetString ("MultiplayerMode", "multiplayer1v1");
		}

		if (PlayerPrefs.GetInt ("instag") == 1) {
			Destroy (GameObject.Find ("b_insta"));
		}
		SetGoldGem (0, 0);

		// A StoryLevel below 18 is used directly as the scene name; from 18 on, a random scene 18
		// to 24 is picked, since the upper bound of Random.Range for ints is excluded.
		if (int.Parse (PlayerPrefs.GetString ("StoryLevel")) < 18) {
			sceneNameLoad = PlayerPrefs.GetString ("StoryLevel");
		} else {
			sceneNameLoad = "" + Random.Range (18, 25);
		}

		GameObject.Find ("t_numChapter").GetComponent<TextMesh> ().text = PlayerPrefs.GetString ("StoryLevel");
		GameObject.Find ("InputField").GetComponent<InputField> ().text = PlayerPrefs.GetString ("Name");

		if (PlayerPrefs.GetString ("MultiplayerMode") == "multiplayer5") {
			GameObject.Find ("multiplayerSelect").transform.position = GameObject.Find ("b_5players").transform.position;
		}

		if (PlayerPrefs.GetString ("MultiplayerMode") == "multiplayer5nw") {
			GameObject.Find ("multiplayerSelect").transform.position = GameObject.Find ("b_5noweapon").transform.position;
		}



		// Clamps a negative rank to 0 before it is shown.
		if (PlayerPrefs.GetInt ("rank") < 0) {
			PlayerPrefs.SetInt ("rank", 0);
		}
		GameObject.Find ("itemsCharacteristics").SendMessage ("SetSelected", "");
		GameObject.Find ("t_rankPlace").GetComponent<TextMesh> ().text = "" + PlayerPrefs.GetInt ("rank");
		GameObject.Find ("t_wins").GetComponent<TextMesh> ().text = "" + PlayerPrefs.GetInt ("wins");
		GameObject.Find ("t_lose").GetComponent<TextMesh> ().text = "" + PlayerPrefs.GetInt ("lose");

		GameObject.Find ("t_survDeath").GetComponent<TextMesh> ().text = "" + PlayerPrefs.GetInt ("SurvDeath");

		pickItem = GameObject.Find ("pickItem");
		bg_buttonMain = GameObject.Find ("bg_buttonMain");
		// Hides the equip button by moving it far off to the left until an item is clicked.
		GameObject.Find ("b_equip").transform.Translate (Vector3.right * -10000);
	
		// Replaces whatever Awake or the inspector left in these fields with the saved values,
		// then redraws the grid from them.
		items = PlayerPrefs.GetString ("items");
		lastItem = PlayerPrefs.GetInt ("lastItem");
		weapon = PlayerPrefs.GetString ("weapon");

		UpdateItemsView ();

		if (PlayerPrefs.GetInt ("HaveNewWeap") == 1) {
			GameObject.Find ("redMarkerItems").transform.localPosition = new Vector3 (2.71f, 2.16f, 0);
		}
	}

	/// <summary>
	/// Reward timer. 0 means idle, b_insta sets it to 1, and -9999 means already paid.
	/// </summary>
	float instaRew;
	void Update () {
		// Counting from 1, the timer passes 3 after about two seconds and pays 3000 gold and 40
		// gems once. The negative value then stops this branch from running again.
		if (instaRew > 0) {
			instaRew += Time.deltaTime;
			if (instaRew > 3) {
				SetGoldGem (3000, 40);
				instaRew = -9999;
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			// A zero direction and zero distance make the ray test only the colliders under the
			// clicked world point.
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero, 0);
			if (hit) {
				if (hit.collider.tag == "Button") {
					HitButton (hit.collider.gameObject);
					GetComponent<AudioSource> ().Play ();

				} else if (hit.collider.tag == "Item") {
					pickItem.transform.position = hit.collider.transform.position;
					selectedItem = hit.collider.name;
					// Shows the equip button, then hides it again at once if the clicked item is
					// already equipped.
					GameObject.Find ("b_equip").transform.localPosition = new Vector3 (5.93f, -0.85f, 0);
					if (selectedItem == weapon)
						GameObject.Find ("b_equip").transform.position = new Vector3 (-10000, -3f, 0f);
					GameObject.Find ("itemsCharacteristics").SendMessage ("SetSelected", selectedItem);
					GetComponent<AudioSource> ().Play ();	

				}
			}
		}

		// Keeps the equipped marker on the cell whose name matches the equipped id.
		foreach (Transform child in GameObject.Find("itemsView").transform)
		{
			if (child.name == weapon)
				weapSelect.transform.position = child.position;
		}
	}


	/// <summary>
	/// Checks the button's name against each case in turn as separate ifs, so only the blocks for
	/// that name run. Tab buttons clear hitButtonSelect so they get no click effect.
	/// </summary>
	void HitButton(GameObject hit){

		bool hitButtonSelect=true;
		string name = hit.name;


		//-------------------------------- ARROWS ------------------------------------
		if (name == "b_arrowRight") {
			StoryModeType (1);
		}
		if (name == "b_arrowLeft") {
			StoryModeType (-1);
		}


		//-------------------------------- MAIN MENU------------------------------------
		if (name == "b_spin") {
			// A spin costs 12 gems. Without enough gems, the player is sent to the resources tab
			// of the shop.
			if (PlayerPrefs.GetInt ("gem") >= 12) {
				SetGoldGem (0, -12);
				//spin
				GameObject.Find ("400.Ruletka").GetComponent<Spin> ().DoSpin ();
			} else {
				//MainMenu
				GameObject.Find ("Menu").transform.position = new Vector3 (-100, 0, 0);
				//ShopMenu
				GameObject.Find ("ShopMenu").transform.position = new Vector3 (0, 200, 0);
				//Shop->resourcesSELECT
				GameObject.Find ("shopButtonSelect").transform.position = GameObject.Find ("b_resources").transform.position;
				//ShopButton
				GameObject.Find ("bg_buttonMain").transform.position = GameObject.Find ("b_shop").transform.position;
			}
		}

		if (name == "b_spinMenu") {
			transform.position = new Vector3 (+400, 0, 0);
			//ads
			if (PlayerPrefs.GetInt ("showads", 0) != 1) {
				UIData._Instance.ShowAd ();
			}
		}

		if (name == "b_achievements") {
			GameObject.Find ("redMarkerAchi").transform.localPosition = new Vector3 (-9999, 9999, 0);

			//ButtonAchievements
			transform.position = new Vector3 (+500, 0, 0);
		}
			
		if (name == "b_achi") {
			hit.GetComponent<buttonAchivements> ().GetAchiv ();
		}

		// Saves now plus one hour under "spine" in the "yyMMddHHmmssmm" format and starts the
		// wheel.
		if (name == "b_freeSpin") {
			System.DateTime dateBefore = System.DateTime.Now;

			if (PlayerPrefs.GetString ("spine") == "") {
				PlayerPrefs.SetString ("spine", (System.DateTime.Now).ToString ("yyMMddHHmmssmm"));
			}

			dateBefore = System.DateTime.ParseExact (PlayerPrefs.GetString ("spine"), "yyMMddHHmmssmm", null);

			PlayerPrefs.SetString ("spine", (System.DateTime.Now).AddHours (1).ToString ("yyMMddHHmmssmm"));

			GameObject.Find ("400.Ruletka").GetComponent<Spin> ().DoSpin ();	


		}



		//----------------SOUND ---------------
		if (name == "b_info") {
			transform.position = new Vector3 (+300, 0, 0);
		}

		if (name == "b_sound") {
			// Flips the volume between 0 and 1. The button is drawn fully opaque when the sound is
			// on and at 0.6 alpha when muted.
			AudioListener.volume = 1 - AudioListener.volume;
			if (AudioListener.volume == 1)
				hit.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			else
				hit.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.6f);
		}


		//----------------GAME MODES ---------------
		if (name == "b_shop" || name == "b_story" || name == "b_online" || name == "b_items" || name == "b_shopRew") {
			// These five names switch the main section through GameType.
			GameType (hit);
		}

		//mainMenu! PLAY BUTTON

		if (name == "b_play") {
			//ads
			if (PlayerPrefs.GetInt ("showads", 0) != 1) {
				UIData._Instance.ShowAd ();
			}

			SceneManager.LoadScene (sceneNameLoad);
		}

		if (name == "b_rateIt") {
			// Stores 100 under "RateIts" and closes the rating panel.
			PlayerPrefs.SetInt ("RateIts", 100);
			Dictionary<string, object> param = new Dictionary<string, object> ();
			param.Add ("rate_result", 5);
			Destroy (GameObject.Find ("RateItPanel"));
		}

		if (name == "b_notNow") {
			Dictionary<string, object> param = new Dictionary<string, object> ();
			param.Add ("rate_result", 1);
			Destroy (GameObject.Find ("RateItPanel"));
		}

		if (name == "b_insta") {
			Destroy (GameObject.Find ("b_insta"));
			PlayerPrefs.SetInt ("instag", 1);
			// Starts the delayed reward handled in Update; "instag" keeps the button removed on
			// later starts.
			instaRew = 1;
		}

		if (name == "b_playMultiplayer") {
			// The scene name is a random number from 1 to 5 followed by the mode, e.g.
			// "3multiplayer5".
			SceneManager.LoadScene ("" + Random.Range (1, 6) + PlayerPrefs.GetString ("MultiplayerMode"));
		}



		//----------------ITEM MENU ---------------

		if (name == "b_additem") {
			// Adds a random weapon with an index from 10 to 24.
			AddWeaponItem (Random.Range (10, 25));
		}

		if (name == "b_delete" && !string.IsNullOrEmpty (selectedItem)) {
			DeleteWeaponItem (selectedItem);
			UpdateItemsView ();
		}
			


		//----------------SHOP ---------------

		if (name == "b_buyMoney") {
			//MainMenu
			GameObject.Find ("Menu").transform.position=new Vector3 (-100, 0, 0);
			//ShopMenu
			GameObject.Find ("ShopMenu").transform.position=new Vector3 (0, 200, 0);
			//Shop->resourcesSELECT
			GameObject.Find ("shopButtonSelect").transform.position = GameObject.Find ("b_resources").transform.position;
			GameObject.Find ("bg_buttonMain").transform.position = GameObject.Find ("b_shop").transform.position;
		}

		if (name == "b_shopItem") {
			hit.SendMessage ("ButtonPress");
		}



		//upggradeMenu
		if (name == "b_destroyParent") {
			// Closes the grandparent object, for buttons nested two levels inside a panel.
			Destroy (hit.transform.parent.parent.gameObject);
		}
		if (name == "b_destroyParent2") {
			Destroy (hit.transform.parent.gameObject);
		}

		if (name == "b_equip") {
			// The equipped weapon is stored by inventory id, not by weapon index.
			PlayerPrefs.SetString ("weapon", selectedItem);
			weapon = PlayerPrefs.GetString ("weapon");
			UpdateItemsView ();
			GameObject.Find ("b_equip").transform.position = new Vector3 (-10000, -3f, 0f);
		}

		// Upgrading needs a selected item. The panel is parented under "0.weapon" and then
		// receives the selected id.
		if (!string.IsNullOrEmpty (selectedItem)) {
			if (name == "b_upgrade") {

				GameObject newItem = Instantiate (upgradeWeaponPanel, transform.position, upgradeWeaponPanel.transform.rotation);
				newItem.transform.parent = GameObject.Find ("0.weapon").transform;
				newItem.transform.localPosition = new Vector3 (0, 0, 0);

				newItem.SendMessage ("SetUpgradePanel", selectedItem);

			}
		}

		//----------------MENUS ---------------
		if (name == "b_weapons" || name == "b_character" || name == "b_craft"|| name == "b_skin") {
			hitButtonSelect = false;
			ItemMenu (hit);
		}

		if (name == "b_offerDay" || name == "b_chests" || name == "b_resources" || name == "b_other") {
			hitButtonSelect = false;
			ShopMenu (hit);
		}

		// The level-up price grows with the character level: 30 + 2 × charLevel, so level 1 costs
		// 32 gems.
		if (name == "b_skillLevelUp" && PlayerPrefs.GetInt ("gem") >= 30 + PlayerPrefs.GetInt ("charLevel") * 2) {
			SetGoldGem (0, -(30 + PlayerPrefs.GetInt ("charLevel") * 2));
			GameObject.Find ("100.Character").SendMessage ("RandomSkill");
			GameObject.Find ("100.Character").SendMessage ("UpdateSkillsInfo");
			GameObject.Find ("s_skillUpgrade").GetComponent<AudioSource> ().Play ();

		}


		if(name=="b_buyWeap"){
			hit.transform.parent.gameObject.GetComponent<itemShopWeapon> ().BuyItem ();
		}



		if (name == "b_1v1" || name == "b_5players"|| name == "b_5noweapon") {
			MultiplayerSelectMode (hit);
		}

		if (name == "b_receive2dailyRew") {
			// Sets the viewstate to 1 on UIData's shared instance before asking it to show
			// ShowAdXX.
			UIData._Instance.viewstate = 1;
			UIData._Instance.ShowAdXX ();
		}

		// Adds ButtonClickEffect only when the button lacks one, so repeated clicks don't stack
		// it.
		if (hitButtonSelect) {
			if (!hit.GetComponent<ButtonClickEffect> ()) {
				hit.AddComponent<ButtonClickEffect> ();
			}
		}
	
	}



	/// <summary>
	/// Adds signed amounts to the stored gold and gems, where a negative value spends. A zero skips
	/// that write, so SetGoldGem(0, 0) only refreshes both labels. Balances are not checked here:
	/// b_spin and b_skillLevelUp check the gems themselves before passing a negative amount.
	/// </summary>
	public void SetGoldGem(int gold, int gem){
		if(gold!=0)
			PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + gold);

		if(gem!=0)
			PlayerPrefs.SetInt ("gem", PlayerPrefs.GetInt ("gem") + gem);

		GameObject.Find ("t_gold").GetComponent<TextMesh> ().text = "" + PlayerPrefs.GetInt ("gold");
		GameObject.Find ("t_gem").GetComponent<TextMesh> ().text = "" + PlayerPrefs.GetInt ("gem");
	}


	/// <summary>
	/// Moves the highlight onto the pressed mode button and saves that mode for b_playMultiplayer.
	/// </summary>
	private void MultiplayerSelectMode(GameObject btn){
		GameObject.Find ("multiplayerSelect").transform.position = btn.transform.position;
		if (btn.name == "b_1v1")
			PlayerPrefs.SetString ("MultiplayerMode", "multiplayer1v1");
		if (btn.name == "b_5players")
			PlayerPrefs.SetString ("MultiplayerMode", "multiplayer5");
		if (btn.name == "b_5noweapon")
			PlayerPrefs.SetString ("MultiplayerMode", "multiplayer5nw");
	}

	/// <summary>
	/// Each shop tab slides the ShopMenu container to a local y of 0, 100, 200 or 300 to bring that
	/// tab's content into view.
	/// </summary>
	private void ShopMenu(GameObject btn){
		GameObject shopMenu = GameObject.Find ("ShopMenu");
		GameObject.Find ("shopButtonSelect").transform.position = btn.transform.position;
		if (btn.name == "b_offerDay") {
			shopMenu.transform.localPosition = new Vector3 (0, +0, 0);
		}
		if (btn.name == "b_chests") {
			shopMenu.transform.localPosition = new Vector3 (0, +100f, 0);
		}
		if (btn.name == "b_resources") {
			shopMenu.transform.localPosition = new Vector3 (0, +200, 0);
		}
		if (btn.name == "b_other") {
			shopMenu.transform.localPosition = new Vector3 (0, +300, 0);
		}
	}

	/// <summary>
	/// Works like ShopMenu, but for the ItemMenus container and its four tabs.
	/// </summary>
	private void ItemMenu(GameObject btn){
		GameObject itemMenus = GameObject.Find ("ItemMenus");
		GameObject.Find ("itemButtonSelect").transform.position = btn.transform.position;

		if (btn.name == "b_weapons") {
			itemMenus.transform.localPosition = new Vector3 (0, +0, 0);
		}
		if (btn.name == "b_character") {
			itemMenus.transform.localPosition = new Vector3 (0, +100f, 0);
		}
		if (btn.name == "b_craft") {
			itemMenus.transform.localPosition = new Vector3 (0, +200, 0);
		}
		if (btn.name == "b_skin") {
			itemMenus.transform.localPosition = new Vector3 (0, +300, 0);
		}
	}




	/// <summary>
	/// Moves the tab highlight, then sets this object's x to -100 (shop), 0 (story), 100 (online)
	/// or 200 (items).
	/// </summary>
	void GameType(GameObject btn){
		bg_buttonMain.transform.position = btn.transform.position;

		// Opens the shop, but moves the highlight back onto b_shop, overriding the line above.
		if (btn.name == "b_shopRew") {
			transform.position = new Vector3 (-100, 0, 0);
			bg_buttonMain.transform.position = GameObject.Find ("b_shop").transform.position;
			//ads
			if (PlayerPrefs.GetInt ("showads", 0) != 1) {
				UIData._Instance.ShowAd();
			}
		}


		//shop;Story;online;items
		if (btn.name == "b_shop") {
			transform.position = new Vector3 (-100, 0, 0);
			//ads
			if (PlayerPrefs.GetInt ("showads", 0) != 1) {
				UIData._Instance.ShowAd();
			}
		}
		if (btn.name == "b_story") {
			transform.position = new Vector3 (0, 0, 0);
			//ads
			if (PlayerPrefs.GetInt ("showads", 0) != 1) {
				UIData._Instance.ShowAd();
			}
		}
		if (btn.name == "b_online") {
			transform.position = new Vector3 (+100, 0, 0);
			//ads
			if (PlayerPrefs.GetInt ("showads", 0) != 1) {
				UIData._Instance.ShowAd();
			}
		}
		if (btn.name == "b_items") {
			transform.position = new Vector3 (+200, 0, 0);
			// Opening the items section clears the new-weapon flag that Start reads to show the
			// red marker.
			PlayerPrefs.SetInt ("HaveNewWeap", 0);
			//ads
			if (PlayerPrefs.GetInt ("showads", 0) != 1) {
				UIData._Instance.ShowAd();
			}

		}
	}

	/// <summary>
	/// Rebuilds the "items" list without every entry equal to str. The i flag stays 1 until the
	/// first kept entry is written, so no leading ';' appears. Example: "1;2;3" without "1" gives
	/// "2;3". The record stored under the id's own key is not removed. The selection panel is
	/// cleared and the pick marker is moved far up out of view.
	/// </summary>
	private void DeleteWeaponItem(string str){
		GameObject.Find ("itemsCharacteristics").SendMessage ("SetSelected", "");
		pickItem.transform.Translate (Vector3.up * 9999);

		string[] str2 = items.Split (";" [0]);
		items = "";
		int i = 1;
		foreach (string s in str2) {

			if (i == 1) {
				if (s != str) {
					i = 0;
					items = items+s;
				}
			} else {
				if (s != str)
					items = items + ";" + s;
			}
		}		
		PlayerPrefs.SetString ("items", items);
		// Removes only the matching grid cell rather than rebuilding the whole view.
		Destroy(GameObject.Find ("itemsView/" + str));


		GameObject.Find ("b_equip").transform.position = new Vector3 (-10000, -3f, 0f);
	}


	/// <summary>
	/// Adds a new id and stores the given record under it. Splitting hash on ';' and joining it
	/// again gives the same string as hash.
	/// </summary>
	public void CreateWeaponItem(string hash){
		lastItem += 1;
		// Avoids a leading ';' when the list is empty.
		if (items != "") {
			items = items + ";" +lastItem;
		}else{
			items = items +""+ lastItem;
		}


		itemOne = hash;
		string[] str = itemOne.Split (";" [0]);
		int i = 1;
		itemOne = "";

		foreach (string s in str) {
			if (i == 1) {
				i = 0;
				itemOne = itemOne+s;
			} else {
				itemOne = itemOne +";"+s;
			}
		}

		// The record is saved under the id as its key, which UpdateItemsView later reads.
		PlayerPrefs.SetString (""+lastItem, itemOne);
		PlayerPrefs.SetString ("items", items);
		PlayerPrefs.SetInt ("lastItem", lastItem);

		UpdateItemsView ();
	
	}

	/// <summary>
	/// Appends a new id and stores a fresh record for weapon index numItem, with eight zero fields.
	/// Example: lastItem 4, items "3;4" and numItem 12 give id 5, items "3;4;5" and key "5" =
	/// "12;0;0;0;0;0;0;0;0". The red marker is shown to flag the new item.
	/// </summary>
	public void AddWeaponItem(int numItem){
		GameObject.Find ("redMarkerItems").transform.localPosition = new Vector3 (2.71f, 2.16f, 0f);

		lastItem += 1;
		if (items != "") {
			items = items + ";" +lastItem;
		}else{
			items = items +""+ lastItem;
		}

		// The leading ';' yields nine fields after the split; field 0 is then set to numItem.
		itemOne=";"+0+";"+0+";"+0+";"+0+";"+0+";"+0+";"+0+";"+0;
		string[] str = itemOne.Split (";" [0]);
		str [0] = "" + numItem;

		int i = 1;
		itemOne = "";

		foreach (string s in str) {
			if (i == 1) {
				i = 0;
				itemOne = itemOne+s;
			} else {
				itemOne = itemOne +";"+s;
			}
		}

		PlayerPrefs.SetString (""+lastItem, itemOne);



		PlayerPrefs.SetString ("items", items);
		PlayerPrefs.SetInt ("lastItem", lastItem);

		// If nothing is equipped yet, the new item is equipped.
		if (PlayerPrefs.GetString ("weapon") == "") {
			PlayerPrefs.SetString ("weapon", "" + lastItem);
			weapon = "" + lastItem;
		}

		UpdateItemsView ();

	}

	/// <summary>
	/// Destroys every grid cell except the one named "empty", then makes one cell per non-empty id.
	/// Field 0 of an item's record picks its sprite from WeaponCollector, and field 1 marks crafted
	/// items.
	/// </summary>
	private void UpdateItemsView(){
		string[] splitted = items.Split (";"[0]);
		float posYY = 0.001f;
		float posXX = 0.001f;
		GameObject itemsViewParent = GameObject.Find ("itemsView");
		foreach (Transform child in itemsViewParent.transform)
		{
			if(child.name!="empty")
				Destroy(child.gameObject);
		}

		foreach (string item in splitted) {
			if (item != "") {
				// An empty "items" string splits into one empty entry, which the check above
				// skips.
				string[] splittedItem = PlayerPrefs.GetString (item).Split (";" [0]);

				GameObject newItem = Instantiate (itemPrefab, itemsViewParent.transform.position + new Vector3 (posXX,posYY, 0), itemPrefab.transform.rotation);
				newItem.transform.parent=itemsViewParent.transform;

//----------------------------------------------------
				Transform Weaps = GameObject.Find ("_WeaponCollector").GetComponent<WeaponCollector> ().Weapons[
					int.Parse (splittedItem [0])].transform;
				// The cell's sprite is copied from the weapon's child named "weap2".
				foreach (Transform child in Weaps)
				{
					if(child.name=="weap2")
						newItem.GetComponent<SpriteRenderer> ().sprite = child.GetComponent<SpriteRenderer> ().sprite;
				}

//-------------------------------------------------------

				if (splittedItem [1] == "crafted") {
					foreach (Transform child in newItem.transform)
					{
						child.GetComponent<SpriteRenderer> ().color = new Color(1,0.5f,0,0.3f);
					}
				} else {
					// Tier tints by weapon index, where later checks overwrite earlier ones: above
					// 14 blue, above 20 magenta, above 24 red. For example, index 22 ends magenta.
					if (int.Parse (splittedItem [0]) > 14){
						foreach (Transform child in newItem.transform)
						{
							child.GetComponent<SpriteRenderer> ().color = new Color(0,0.5f,1,0.3f);
						}
					}
					if (int.Parse (splittedItem [0]) > 20){
						foreach (Transform child in newItem.transform)
						{
							child.GetComponent<SpriteRenderer> ().color = new Color(1,0f,1,0.3f);
						}
					}
					if (int.Parse (splittedItem [0]) > 24){
						foreach (Transform child in newItem.transform)
						{
							child.GetComponent<SpriteRenderer> ().color = new Color(1,0f,0,0.3f);
						}
					}
				}

				// Naming the cell after its id lets click selection, the equipped marker and
				// DeleteWeaponItem find it.
				newItem.name = item;

				// Cells sit 1.5 apart. x takes five values from 0.001 to 6.001, and the sixth
				// step, 7.501, wraps the row. Rows fall from 0.001 through -4.499, and the next
				// wrap reaches -5.999, which sends the rest to -999. So at most 20 cells stay in
				// view.
				posXX += 1.5f;
				if(posXX>7){
					posYY -= 1.5f;
					posXX = 0.001f;
					if (posYY < -5f)
						posYY=-999;
				}

			}
		}

		foreach (Transform child in GameObject.Find("itemsView").transform)
		{
			if (child.name == weapon)
				weapSelect.transform.position = child.position;
		}
	}

	/// <summary>
	/// Index of the story sub-mode: 0 story, 1 survival, 2 training.
	/// </summary>
	private int storyModeNum;
	/// <summary>
	/// Steps the sub-mode by num and wraps it within 0 to 2. It then slides storyView to that
	/// mode's panel and sets the scene for b_play.
	/// </summary>
	private void StoryModeType(int num)
	{
		string mode="";
		storyModeNum += num;
		if (storyModeNum > 2) {
			storyModeNum = 0;
		}
		if (storyModeNum < 0) {
			storyModeNum = 2;
		}

		if (storyModeNum == 0){
			GameObject.Find ("storyView").transform.localPosition = new Vector3 (0, 0, 0);
			mode="bb_story";
		}
		if (storyModeNum == 1){
			GameObject.Find ("storyView").transform.localPosition = new Vector3 (0, -200, 0);
			mode="bb_survival";
		}
		if (storyModeNum == 2){
			GameObject.Find ("storyView").transform.localPosition = new Vector3 (0, -100, 0);
			mode="bb_training";
		}

		if (mode == "bb_story") {
			if (int.Parse (PlayerPrefs.GetString ("StoryLevel")) < 18) {
				sceneNameLoad = PlayerPrefs.GetString ("StoryLevel");
			} else {
				// Here, levels past 17 pick a random scene from 18 to 22.
				sceneNameLoad = "" + Random.Range (18, 23);
			}
		}
		if (mode == "bb_survival") {
			// Survival loads a random "1Survival" to "5Survival".
			sceneNameLoad = "" + Random.Range (1, 6) + "Survival";
		}
		if (mode == "bb_training") {
			sceneNameLoad = "TrainingRoom";
		}
	}
}
