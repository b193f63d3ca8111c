/*
 * Backs one chest offer button in three modes: a gem price, a free once-a-day reward gated by the
 * day saved under prefsName, or an IAP entry with no action here. Free offers start an ad through
 * UIData with a per-chest viewstate. The reward itself is paid in GetReward, which Update calls
 * when the button's local x has moved away from zero, after snapping it back. GetReward reruns
 * Start so that a claimed free offer removes itself.
 */
using UnityEngine;
using System;
public class dailyRewardOnButton : MonoBehaviour
{
    public string prefsName;
    public GameObject ChestOpen;
    public int chestType;
    public int chestAmount;
    public int priceGems;
    public bool IAP;
    private GameObject textPrice;
    private int curDay;
    private Vector3 startedPosLocal;
    private void Awake()
    {
        // Stored in Awake so the snap-back in Update returns to the scene position even if
        // something moves the button before Start.
        startedPosLocal = transform.localPosition;
    }
    void Start()
    {
        if (priceGems > 0)
        {
            // Requires a child named t_priceWeap whenever priceGems is above zero.
            foreach (Transform child in transform)
            {
                if (child.name == "t_priceWeap")
                {
                    textPrice = child.gameObject;
                }
            }
            textPrice.GetComponent<TextMesh>().text = "" + priceGems;
        }
        else
        {
            if(!IAP)
            {
                curDay = DateTime.Now.Day;
                int playerDayDaily = PlayerPrefs.GetInt(prefsName);
                if (curDay == playerDayDaily)
                {
                    Destroy(gameObject);
                }
            }
        }

    }

    void ButtonPress()
    {
        print(111);
        if (!IAP)
        {
            print(2222);
            if(priceGems > 0)
            {
                
                // Gems are checked against the saved count before the reward is given and the
                // price deducted.
                if (priceGems <= PlayerPrefs.GetInt("gem"))
                {
                    print("名字======" + prefsName);
                    GetReward();
                    GameObject.Find("Menu").GetComponent<Menu>().SetGoldGem(0, -priceGems);
                }
            }
            else
            {
                print("看广告" + prefsName);
                // Each known chest name maps to its own viewstate before the ad is shown; an
                // unknown prefsName does nothing.
                if (prefsName == "dailyWeaponChest")
                {
                    UIData._Instance.viewstate = 3;
                    UIData._Instance.ShowAdXX();
                }else if(prefsName == "dailyResourceChest")
                {
                    UIData._Instance.viewstate = 4;
                    UIData._Instance.ShowAdXX();
                }
                else if (prefsName == "dailyRunesChest")
                {
                    UIData._Instance.viewstate = 5;
                    UIData._Instance.ShowAdXX();
                }
                else if (prefsName == "dailyGemChest")
                {
                    UIData._Instance.viewstate = 6;
                    UIData._Instance.ShowAdXX();
                }
            }

        }
        else
        {
            print(333);
        }
    }


    void Update()
    {
        // Any nonzero local x counts as a trigger, and restoring the position first keeps the
        // reward from firing again next frame.
        if (transform.localPosition.x != 0)
        {
            transform.localPosition = startedPosLocal;

            GetReward();
        }
    }
    public void GetReward()
    {
        // Saves curDay as the claim day, so Start's comparison destroys a free button once it has
        // been claimed today.
        PlayerPrefs.SetInt(prefsName, curDay);
        if(chestType != 0 && ChestOpen != null)
        {
            GameObject chest = Instantiate(ChestOpen, Camera.main.transform.position, ChestOpen.transform.rotation);
            chest.GetComponent<ChestAnimOpen>().chestType = chestType;
            chest.GetComponent<ChestAnimOpen>().chestAmount = chestAmount;
        }
        Start();
    }
}
