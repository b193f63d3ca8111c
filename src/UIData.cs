// Ad glue. The ad network is a stand-in here: no ad is shown, an interstitial only prints a line and a rewarded
// video counts as watched at once, then pays the reward that viewstate names.
using UnityEngine;

public class UIData : MonoBehaviour
{
    public static UIData _Instance;
    public int viewstate;

    private string[] dailyChests = { "dailyWeaponChest", "dailyResourceChest", "dailyRunesChest", "dailyGemChest" };

    void Awake()
    {
        _Instance = this;
    }

    public void ShowAd()
    {
        print("ad: interstitial (stand-in)");
    }

    public void ShowAdXX()
    {
        print("ad: rewarded video watched (stand-in)");
        if (viewstate == 1)
        {
            GameObject.Find("WeekReward").GetComponent<GetResources>().viewsuccess();
        }
        if (viewstate == 2)
        {
            GameObject endLevel = GameObject.Find("victoryMainPrefab");
            if (endLevel == null) endLevel = GameObject.Find("defeatMainPrefab");
            endLevel.GetComponent<victoryMainPrefab>().resurces.GetComponent<GetResources>().view2success();
        }
        if (viewstate >= 3 && viewstate <= 6)
        {
            foreach (dailyRewardOnButton chest in FindObjectsOfType<dailyRewardOnButton>())
            {
                if (chest.prefsName == dailyChests[viewstate - 3]) chest.GetReward();
            }
        }
    }
}
