/*
 * Fills the weapon upgrade popup from a saved item. The PlayerPrefs string under the item's key is
 * split on semicolons: field 0 indexes the weapon catalogue to get the name, and field 2 is shown
 * as the level. Each goes to the direct child with the matching name.
 */
using UnityEngine;

public class upgradeWeaponPanel : MonoBehaviour
{
    public string item;

    public void SetUpgradePanel(string selectedItem)
    {
        item = selectedItem;
        string[] tempItem = PlayerPrefs.GetString(item).Split(';');
        GameObject weapon = GameObject.Find("_WeaponCollector").GetComponent<WeaponCollector>().Weapons[int.Parse(tempItem[0])];
        foreach (Transform child in transform)
        {
            if (child.name == "t_weapName")
            {
                child.GetComponent<TextMesh>().text = weapon.GetComponent<WeaponMain>().weaponName;
            }
            if (child.name == "t_weaponLevel")
            {
                child.GetComponent<TextMesh>().text = tempItem[2];
            }
        }
    }
}
