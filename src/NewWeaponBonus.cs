using UnityEngine;

public class NewWeaponBonus : MonoBehaviour
{
    public GameObject endLevelPref;

    public int numItem;

    private void Start()
    {
        int lastItem = PlayerPrefs.GetInt("lastItem") + 1;
        string items = PlayerPrefs.GetString("items");
        PlayerPrefs.SetString(string.Empty + lastItem, numItem + ";0;0;0;0;0;0;0;0");
        PlayerPrefs.SetString("items", items != string.Empty ? items + ";" + lastItem : string.Empty + lastItem);
        PlayerPrefs.SetInt("lastItem", lastItem);
        PlayerPrefs.SetInt("HaveNewWeap", 1);
    }
}
