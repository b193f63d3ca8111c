/*
 * Fills one skin entry from SkinCollector by index. Owned skins, saved as s plus the index equal
 * to 1, drop the price label and pull the currentSkin marker onto themselves when selected; other
 * skins show their price.
 */
using UnityEngine;

public class skinOne : MonoBehaviour
{
    public GameObject skinNames;
    public GameObject skinCost;

    public void SetParams(int num)
    {
        GameObject skinCollector = GameObject.Find("_SkinCollector");
        name = "" + num;
        skinNames.GetComponent<TextMesh>().text = skinCollector.GetComponent<SkinCollector>().skinName[num];
        
        if(PlayerPrefs.GetInt("s"+num) == 1)
        {
            Destroy(skinCost);
            if (PlayerPrefs.GetInt("curSkin") == num)
            {
                
                    GameObject.Find("currentSkin").transform.position = transform.position;
                
            }
        }
        else
        {
            skinCost.GetComponent<TextMesh>().text = "" + skinCollector.GetComponent<SkinCollector>().skinPrice[num];
        }
    }

    void Update()
    {
        
    }
}
