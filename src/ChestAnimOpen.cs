/*
 * Pays out a chest's contents on start. Type 1 adds chestAmount weapons, picked at random from the
 * whole catalogue, to the menu; types 2 to 4 roll craft sources, runes or gems into the
 * GetResources on the same object. Any type then shows the resources and refreshes the menu's gold
 * and gem texts.
 */
using UnityEngine;

public class ChestAnimOpen : MonoBehaviour
{
    public int chestType;
    public int chestAmount;

    void Start()
    {
        GetResources resources = GetComponent<GetResources>();
        if (chestType == 1)
        {
            for (int i = 0; i < chestAmount; i++)
            {
                int weapons = GameObject.Find("_WeaponCollector").GetComponent<WeaponCollector>().Weapons.Length;
                GameObject.Find("Menu").GetComponent<Menu>().AddWeaponItem(Random.Range(0, weapons));
            }
        }
        if (chestType == 2) resources.RandomCraftSource(chestAmount);
        if (chestType == 3) resources.RandomRunes100p(chestAmount);
        if (chestType == 4) resources.RandomGem100p(chestAmount);
        resources.SetResource();
        GameObject.Find("Menu").GetComponent<Menu>().SetGoldGem(0, 0);
    }
}
