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

	public int deathNum;

	public int deathForWin;

	public GameObject victoryMainPrefab;

	public GameObject defeatMainPrefab;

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
		joy.SetActive(value: false);
		if ((bool)releaseButton)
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
		joy.SetActive(value: true);
		if ((bool)releaseButton)
		{
			releaseButton.GetComponent<Button>().enabled = true;
		}
		GameObject[] array = players;
		for (int i = 0; i < array.Length; i++)
		{
			array[i].GetComponent<Controll>().StartFight();
		}
	}

	private void Update()
	{
		levelTime += Time.deltaTime;
		if (startFight)
		{
			StartFight();
			startFight = false;
		}
		int num = 0;
		GameObject[] array = players;
		foreach (GameObject p in array)
		{
			if (players[0] != null && p == null)
			{
				players[num] = players[0];
			}
			num++;
		}
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit2D raycastHit2D = Physics2D.GetRayIntersection(Camera.main.ScreenPointToRay(Input.mousePosition));
			if ((bool)raycastHit2D && raycastHit2D.collider.tag == "Button")
			{
				raycastHit2D.collider.gameObject.AddComponent<ButtonClickEffect>();
				if (raycastHit2D.collider.name == "b_exit")
				{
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
					GameObject.Find("pauseMenu").transform.localPosition = Vector3.up * 999f;
					Canvas.SetActive(value: true);
				}
				if (raycastHit2D.collider.name == "b_nextLevel")
				{
					if (PlayerPrefs.GetInt("showads", 0) != 1)
					{
						UIData._Instance.ShowAd();
					}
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
					SceneManager.LoadScene(PlayerPrefs.GetString("StoryLevel"));
				}
				if (raycastHit2D.collider.name == "b_receive2")
				{
					UIData._Instance.viewstate = 2;
					UIData._Instance.ShowAdXX();
				}
				if (raycastHit2D.collider.name == "b_destroyParent")
				{
					Object.Destroy(GameObject.Find("ChestOpenInGame(Clone)"));
					tempWin.SetActive(value: true);
				}
				if (raycastHit2D.collider.name == "b_equip")
				{
					PlayerPrefs.SetString("weapon", string.Empty + PlayerPrefs.GetInt("lastItem"));
					Object.Destroy(GameObject.Find("ChestOpenInGame(Clone)"));
					tempWin.SetActive(value: true);
				}
				if (raycastHit2D.collider.name == "b_destroyParent2")
				{
					Object.Destroy(GameObject.Find("ChestOpenScrollInGame(Clone)"));
					tempWin.SetActive(value: true);
				}
				if (raycastHit2D.collider.name == "b_notNeed")
				{
					Object.Destroy(raycastHit2D.collider.transform.parent.transform.parent.gameObject);
					Time.timeScale = 1f;
				}
				if (raycastHit2D.collider.name == "b_receiveWeapon")
				{
					Object.Destroy(raycastHit2D.collider.transform.parent.transform.parent.gameObject);
					Time.timeScale = 1f;
				}
				if (raycastHit2D.collider.name == "b_notNeedRevive")
				{
					GameObject.Find("HERO").GetComponent<Stats>().DoDamage(1f, 1f);
					Object.Destroy(raycastHit2D.collider.transform.parent.transform.parent.gameObject);
					Time.timeScale = 1f;
				}
				if (raycastHit2D.collider.name == "b_receiveRevive")
				{
					Object.Destroy(raycastHit2D.collider.transform.gameObject);
				}
			}
		}
		if (survival)
		{
			t_death.GetComponent<TextMesh>().text = string.Empty + deathNum;
		}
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
		dictionary.Add("progress(enemyHPcurrent)", (int)(players[1].transform.parent.gameObject.GetComponent<Stats>().hp / players[1].transform.parent.gameObject.GetComponent<Stats>().maxHp * 100f));
		gameEnd = true;
		if ((bool)GameObject.Find("Canvas"))
		{
			GameObject.Find("Canvas").SetActive(value: false);
		}
		GameObject gameObject;
		if (victoryMainPrefab.name != "Dialog")
		{
			gameObject = Object.Instantiate(victoryMainPrefab, Camera.main.transform.position, victoryMainPrefab.transform.rotation);
			gameObject.transform.parent = Camera.main.transform;
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.name = "victoryMainPrefab";
		}
		else
		{
			victoryMainPrefab.SetActive(value: true);
			if ((bool)victoryMainPrefab.GetComponent<NewWeaponBonus>())
			{
				gameObject = Object.Instantiate(victoryMainPrefab.GetComponent<NewWeaponBonus>().endLevelPref, Camera.main.transform.position, victoryMainPrefab.transform.rotation);
			}
			else
			{
				gameObject = Object.Instantiate(victoryMainPrefab.GetComponent<NewWeaponBonusScroll>().endLevelPref, Camera.main.transform.position, victoryMainPrefab.transform.rotation);
			}
			gameObject.transform.parent = Camera.main.transform;
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.name = "victoryMainPrefab";
			tempWin = gameObject;
			gameObject.SetActive(value: false);
		}
		if (StoryMode)
		{
			PlayerPrefs.SetString("StoryLevel", string.Empty + (int.Parse(PlayerPrefs.GetString("StoryLevel")) + 1));
			gameObject.GetComponent<victoryMainPrefab>().resurces.GetComponent<GetResources>().StoryModeRes();
		}
		if (multiplayerMode)
		{
			PlayerPrefs.SetInt("wins", PlayerPrefs.GetInt("wins") + 1);
			PlayerPrefs.SetInt("rank", PlayerPrefs.GetInt("rank") + Random.Range(9, 22));
			gameObject.GetComponent<victoryMainPrefab>().resurces.GetComponent<GetResources>().MultiplayerModeRes(1);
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
		dictionary.Add("progress(enemyHPcurrent)", (int)(players[1].transform.parent.gameObject.GetComponent<Stats>().hp / players[1].transform.parent.gameObject.GetComponent<Stats>().maxHp * 100f));
		gameEnd = true;
		GameObject.Find("Canvas").SetActive(value: false);
		GameObject gameObject = Object.Instantiate(defeatMainPrefab, Camera.main.transform.position, defeatMainPrefab.transform.rotation);
		gameObject.transform.parent = Camera.main.transform;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.name = "defeatMainPrefab";
		if (StoryMode)
		{
			gameObject.GetComponent<victoryMainPrefab>().resurces.GetComponent<GetResources>().StoryModeResDefeat();
		}
		if (multiplayerMode)
		{
			PlayerPrefs.SetInt("lose", PlayerPrefs.GetInt("lose") + 1);
			gameObject.GetComponent<victoryMainPrefab>().resurces.GetComponent<GetResources>().MultiplayerModeRes(2);
			if (PlayerPrefs.GetInt("winCoef") > 0)
			{
				PlayerPrefs.SetInt("winCoef", PlayerPrefs.GetInt("winCoef") - 1);
			}
		}
		if (survival)
		{
			gameObject.GetComponent<victoryMainPrefab>().resurces.GetComponent<GetResources>().SurvivalModeRes(deathNum);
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
		Canvas.SetActive(value: false);
		GameObject.Find("pauseMenu").transform.parent = Camera.main.transform;
		GameObject.Find("pauseMenu").transform.localPosition = Vector3.zero;
		Time.timeScale = 0f;
	}
}
