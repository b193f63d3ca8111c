/*
 * On start, saves item numItem with eight zero fields under the next item id, appends that id to
 * the semicolon-separated items list, and flags a new weapon.
 */
using UnityEngine;

public class NewWeaponBonus : MonoBehaviour
{
    public GameObject endLevelPref;

    public int numItem;

    private void Start()
    {
        int lastItem = PlayerPrefs.GetInt("lastItem") + 1;
        string items = PlayerPrefs.GetString("items");
        PlayerPrefs.SetString("" + lastItem, numItem + ";0;0;0;0;0;0;0;0");
        PlayerPrefs.SetString("items", items != "" ? items + ";" + lastItem : "" + lastItem);
        PlayerPrefs.SetInt("lastItem", lastItem);
        PlayerPrefs.SetInt("HaveNewWeap", 1);
    }
}
