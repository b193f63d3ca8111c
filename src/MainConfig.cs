/*
 * Runs one fight scene: it holds the mode flags, the fighters' Controll objects and the death
 * count, and it ends the fight. Awake hides the joystick and disables the release button. Once
 * startFight is set true, the next Update enables both and calls StartFight on every fighter.
 * Update also handles raycast clicks on objects tagged Button, choosing the action by object name,
 * refreshes the survival counter, and calls Victory when deathNum equals deathForWin. Victory and
 * Defeat hide the Canvas, place an end screen under the camera, update saved progress and pass the
 * reward roll to the GetResources object that screen points to.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainConfig : MonoBehaviour
{
	public bool StoryMode;

	public bool multiplayerMode;

	public bool survival;

	public GameObject[] players;

	public bool startFight;

	/// <summary>
	/// Compared with deathForWin every frame. In survival it is shown on t_death and passed to
	/// SurvivalModeRes as the reward scale.
	/// </summary>
	public int deathNum;

	/// <summary>
	/// 0 means all opponents: Start sets it to players.Length - 1, so 3 fighters need 2 deaths.
	/// </summary>
	public int deathForWin;

	public GameObject victoryMainPrefab;

	public GameObject defeatMainPrefab;

	/// <summary>
	/// Set by Victory and Defeat so that the win check in Update fires only once.
	/// </summary>
	private bool gameEnd;

	private GameObject joy;

	private GameObject releaseButton;

	private float levelTime;

	private GameObject Canvas;

	private GameObject t_death;

	private GameObject tempWin;

	private void Awake()
	{
		joy = GameObject.Find("Joystick");
		Canvas = GameObject.Find("Canvas");
		if (survival)
		{
			t_death = GameObject.Find("t_death");
		}
		// Counts every fight scene loaded, since Awake runs once per load.
		PlayerPrefs.SetInt("numLvlPlayer", PlayerPrefs.GetInt("numLvlPlayer") + 1);
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		if (StoryMode)
		{
			dictionary.Add("level_number", int.Parse(PlayerPrefs.GetString("StoryLevel")));
			dictionary.Add("level_name", "Story");
		}
		if (multiplayerMode)
		{
			dictionary.Add("level_number", 0);
			dictionary.Add("level_name", "Multiplayer");
		}
		if (survival)
		{
			dictionary.Add("level_number", 0);
			dictionary.Add("level_name", "Survival");
		}
		dictionary.Add("level_count", PlayerPrefs.GetInt("numLvlPlayer"));
		dictionary.Add("level_random", 0);
		releaseButton = GameObject.Find("releaseButton");
		// Joystick must exist in the scene because it is used without a check, while releaseButton
		// is optional.
		joy.SetActive(false);
		if (releaseButton)
		{
			releaseButton.GetComponent<Button>().enabled = false;
		}
	}

	private void Start()
	{
		if (deathForWin == 0)
		{
			deathForWin = players.Length - 1;
		}
		// noads is reset to 0 on story level 3, and in survival while the story level is below 3.
		if (StoryMode && PlayerPrefs.GetString("StoryLevel") == "3")
		{
			PlayerPrefs.SetInt("noads", 0);
		}
		if (survival && int.Parse(PlayerPrefs.GetString("StoryLevel")) < 3)
		{
			PlayerPrefs.SetInt("noads", 0);
		}
	}

	private void StartFight()
	{
		joy.SetActive(true);
		if (releaseButton)
		{
			releaseButton.GetComponent<Button>().enabled = true;
		}
		foreach (GameObject player in players)
		{
			player.GetComponent<Controll>().StartFight();
		}
	}

	private void Update()
	{
		levelTime += Time.deltaTime;
		// startFight works as a one-shot trigger: it is consumed and cleared in the same frame.
		if (startFight)
		{
			StartFight();
			startFight = false;
		}
		int i = 0;
		foreach (GameObject player in players)
		{
			// Destroyed fighters compare equal to null in Unity. While players[0] exists, each
			// destroyed entry is replaced by it, so [hero, destroyed] becomes [hero, hero] and
			// later loops never touch a destroyed object.
			if (players[0] != null && player == null)
			{
				players[i] = players[0];
			}
			i++;
		}
		if (Input.GetMouseButtonDown(0))
		{
			// The ray goes from the camera through the mouse. Every tagged hit gets a
			// ButtonClickEffect, and then the collider name picks the action.
			RaycastHit2D raycastHit2D = Physics2D.GetRayIntersection(Camera.main.ScreenPointToRay(Input.mousePosition));
			if (raycastHit2D && raycastHit2D.collider.tag == "Button")
			{
				raycastHit2D.collider.gameObject.AddComponent<ButtonClickEffect>();
				if (raycastHit2D.collider.name == "b_exit")
				{
					// An ad is shown unless showads is 1. timeScale is put back to 1 because
					// PauseStart sets it to 0 and the value outlives the scene load.
					if (PlayerPrefs.GetInt("showads", 0) != 1)
					{
						UIData._Instance.ShowAd();
					}
					Time.timeScale = 1f;
					Dictionary<string, object> dictionary = new Dictionary<string, object>();
					if (StoryMode)
					{
						dictionary.Add("level_number", int.Parse(PlayerPrefs.GetString("StoryLevel")));
						dictionary.Add("level_name", "Story");
					}
					if (multiplayerMode)
					{
						dictionary.Add("level_number", 0);
						dictionary.Add("level_name", "Multiplayer");
					}
					if (survival)
					{
						dictionary.Add("level_number", 0);
						dictionary.Add("level_name", "Survival");
					}
					dictionary.Add("level_count", PlayerPrefs.GetInt("numLvlPlayer"));
					dictionary.Add("level_random", 0);
					dictionary.Add("result", "leave");
					dictionary.Add("time", (int)levelTime);
					SceneManager.LoadScene("MainMenu");
				}
				if (raycastHit2D.collider.name == "b_play")
				{
					Time.timeScale = 1f;
					// The pause menu is moved 999 units up rather than deactivated, and PauseStart
					// brings it back by reparenting it at the camera's origin.
					GameObject.Find("pauseMenu").transform.localPosition = Vector3.up * 999f;
					Canvas.SetActive(true);
				}
				if (raycastHit2D.collider.name == "b_nextLevel")
				{
					if (PlayerPrefs.GetInt("showads", 0) != 1)
					{
						UIData._Instance.ShowAd();
					}
					// Victory has already advanced StoryLevel, so this loads the next level's
					// scene. From 18 on it picks a scene named 18 to 22, since the maximum is
					// exclusive.
					if (int.Parse(PlayerPrefs.GetString("StoryLevel")) < 18)
					{
						SceneManager.LoadScene(PlayerPrefs.GetString("StoryLevel"));
					}
					else
					{
						SceneManager.LoadScene(Random.Range(18, 23).ToString());
					}
				}
				if (raycastHit2D.collider.name == "b_restart")
				{
					// After a story victory, StoryLevel already points at the next level, so this
					// loads that scene.
					SceneManager.LoadScene(PlayerPrefs.GetString("StoryLevel"));
				}
				if (raycastHit2D.collider.name == "b_receive2")
				{
					UIData._Instance.viewstate = 2;
					UIData._Instance.ShowAdXX();
				}
				if (raycastHit2D.collider.name == "b_destroyParent")
				{
					// tempWin is set only by Victory's Dialog branch, which keeps the end screen
					// hidden until the popup is closed here.
					Destroy(GameObject.Find("ChestOpenInGame(Clone)"));
					tempWin.SetActive(true);
				}
				if (raycastHit2D.collider.name == "b_equip")
				{
					// The last item's number is saved as text under the weapon key.
					PlayerPrefs.SetString("weapon", "" + PlayerPrefs.GetInt("lastItem"));
					Destroy(GameObject.Find("ChestOpenInGame(Clone)"));
					tempWin.SetActive(true);
				}
				if (raycastHit2D.collider.name == "b_destroyParent2")
				{
					Destroy(GameObject.Find("ChestOpenScrollInGame(Clone)"));
					tempWin.SetActive(true);
				}
				if (raycastHit2D.collider.name == "b_notNeed")
				{
					// The popup is the button's grandparent, and time resumes after it is removed.
					Destroy(raycastHit2D.collider.transform.parent.parent.gameObject);
					Time.timeScale = 1f;
				}
				if (raycastHit2D.collider.name == "b_receiveWeapon")
				{
					Destroy(raycastHit2D.collider.transform.parent.parent.gameObject);
					Time.timeScale = 1f;
				}
				if (raycastHit2D.collider.name == "b_notNeedRevive")
				{
					// Declining a revive deals damage through the HERO object's Stats before the
					// popup closes.
					GameObject.Find("HERO").GetComponent<Stats>().DoDamage(1f, 1f);
					Destroy(raycastHit2D.collider.transform.parent.parent.gameObject);
					Time.timeScale = 1f;
				}
				if (raycastHit2D.collider.name == "b_receiveRevive")
				{
					Destroy(raycastHit2D.collider.gameObject);
				}
			}
		}
		if (survival)
		{
			t_death.GetComponent<TextMesh>().text = "" + deathNum;
		}
		// The match must be exact: the win fires on the frame deathNum reaches deathForWin, and
		// gameEnd keeps it from firing again.
		if (deathForWin == deathNum && !gameEnd)
		{
			Victory();
		}
	}

	public void Victory()
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		if (StoryMode)
		{
			dictionary.Add("level_number", int.Parse(PlayerPrefs.GetString("StoryLevel")));
			dictionary.Add("level_name", "Story");
		}
		if (multiplayerMode)
		{
			dictionary.Add("level_number", 0);
			dictionary.Add("level_name", "Multiplayer");
		}
		if (survival)
		{
			dictionary.Add("level_number", 0);
			dictionary.Add("level_name", "Survival");
		}
		dictionary.Add("level_count", PlayerPrefs.GetInt("numLvlPlayer"));
		dictionary.Add("level_random", 0);
		dictionary.Add("result", "win");
		dictionary.Add("time", (int)levelTime);
		dictionary.Add("progress(enemyHPcurrent)", (int)(players[1].transform.parent.GetComponent<Stats>().hp / players[1].transform.parent.GetComponent<Stats>().maxHp * 100f));
		gameEnd = true;
		// Find returns only active objects, so the lookup is skipped when the Canvas is already
		// hidden.
		if (GameObject.Find("Canvas"))
		{
			GameObject.Find("Canvas").SetActive(false);
		}
		GameObject endLevel;
		// An object named Dialog is treated as a scene popup. It is shown, and the end screen
		// comes from its NewWeaponBonus or, failing that, its NewWeaponBonusScroll, and stays
		// hidden in tempWin until the popup's button closes it. Any other prefab is instantiated
		// and shown directly.
		if (victoryMainPrefab.name != "Dialog")
		{
			endLevel = Instantiate(victoryMainPrefab, Camera.main.transform.position, victoryMainPrefab.transform.rotation);
			// Parented at the camera's local origin so the screen sits in view and follows the
			// camera.
			endLevel.transform.parent = Camera.main.transform;
			endLevel.transform.localPosition = Vector3.zero;
			endLevel.name = "victoryMainPrefab";
		}
		else
		{
			victoryMainPrefab.SetActive(true);
			if (victoryMainPrefab.GetComponent<NewWeaponBonus>())
			{
				endLevel = Instantiate(victoryMainPrefab.GetComponent<NewWeaponBonus>().endLevelPref, Camera.main.transform.position, victoryMainPrefab.transform.rotation);
			}
			else
			{
				endLevel = Instantiate(victoryMainPrefab.GetComponent<NewWeaponBonusScroll>().endLevelPref, Camera.main.transform.position, victoryMainPrefab.transform.rotation);
			}
			endLevel.transform.parent = Camera.main.transform;
			endLevel.transform.localPosition = Vector3.zero;
			endLevel.name = "victoryMainPrefab";
			tempWin = endLevel;
			endLevel.SetActive(false);
		}
		if (StoryMode)
		{
			// StoryLevel is advanced before StoryModeRes reads it, so beating level 5 rolls
			// rewards for level 6, with a gold target of 2600.
			PlayerPrefs.SetString("StoryLevel", "" + (int.Parse(PlayerPrefs.GetString("StoryLevel")) + 1));
			endLevel.GetComponent<victoryMainPrefab>().resurces.GetComponent<GetResources>().StoryModeRes();
		}
		if (multiplayerMode)
		{
			PlayerPrefs.SetInt("wins", PlayerPrefs.GetInt("wins") + 1);
			// Rank rises by 9..21. winCoef climbs by one per win up to 15, and Defeat lowers it to
			// no less than 0.
			PlayerPrefs.SetInt("rank", PlayerPrefs.GetInt("rank") + Random.Range(9, 22));
			endLevel.GetComponent<victoryMainPrefab>().resurces.GetComponent<GetResources>().MultiplayerModeRes(1);
			if (PlayerPrefs.GetInt("winCoef") < 15)
			{
				PlayerPrefs.SetInt("winCoef", PlayerPrefs.GetInt("winCoef") + 1);
			}
		}
	}

	public void Defeat()
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		if (StoryMode)
		{
			dictionary.Add("level_number", int.Parse(PlayerPrefs.GetString("StoryLevel")));
			dictionary.Add("level_name", "Story");
		}
		if (multiplayerMode)
		{
			dictionary.Add("level_number", 0);
			dictionary.Add("level_name", "Multiplayer");
		}
		if (survival)
		{
			dictionary.Add("level_number", 0);
			dictionary.Add("level_name", "Survival");
		}
		dictionary.Add("level_count", PlayerPrefs.GetInt("numLvlPlayer"));
		dictionary.Add("level_random", 0);
		dictionary.Add("result", "lose");
		dictionary.Add("time", (int)levelTime);
		dictionary.Add("progress(enemyHPcurrent)", (int)(players[1].transform.parent.GetComponent<Stats>().hp / players[1].transform.parent.GetComponent<Stats>().maxHp * 100f));
		gameEnd = true;
		GameObject.Find("Canvas").SetActive(false);
		GameObject endLevel = Instantiate(defeatMainPrefab, Camera.main.transform.position, defeatMainPrefab.transform.rotation);
		endLevel.transform.parent = Camera.main.transform;
		endLevel.transform.localPosition = Vector3.zero;
		endLevel.name = "defeatMainPrefab";
		if (StoryMode)
		{
			endLevel.GetComponent<victoryMainPrefab>().resurces.GetComponent<GetResources>().StoryModeResDefeat();
		}
		if (multiplayerMode)
		{
			PlayerPrefs.SetInt("lose", PlayerPrefs.GetInt("lose") + 1);
			// 2 selects the defeat amounts in MultiplayerModeRes.
			endLevel.GetComponent<victoryMainPrefab>().resurces.GetComponent<GetResources>().MultiplayerModeRes(2);
			if (PlayerPrefs.GetInt("winCoef") > 0)
			{
				PlayerPrefs.SetInt("winCoef", PlayerPrefs.GetInt("winCoef") - 1);
			}
		}
		if (survival)
		{
			endLevel.GetComponent<victoryMainPrefab>().resurces.GetComponent<GetResources>().SurvivalModeRes(deathNum);
			// SurvDeath keeps the highest death count reached.
			if (PlayerPrefs.GetInt("SurvDeath") < deathNum)
			{
				PlayerPrefs.SetInt("SurvDeath", deathNum);
			}
		}
	}

	public void PauseStart()
	{
		if (PlayerPrefs.GetInt("showads", 0) != 1)
		{
			UIData._Instance.ShowAd();
		}
		Canvas.SetActive(false);
		GameObject.Find("pauseMenu").transform.parent = Camera.main.transform;
		GameObject.Find("pauseMenu").transform.localPosition = Vector3.zero;
		// With timeScale 0, FixedUpdate stops and Time.deltaTime reads 0, so levelTime stops
		// counting. Update still runs, so the b_play click can resume the game.
		Time.timeScale = 0f;
	}
}
