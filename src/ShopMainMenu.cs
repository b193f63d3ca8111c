/*
 * Rerolls the four shop weapon slots whenever the day-of-month differs from the saved one; integer
 * Random.Range excludes its upper bound, so slot 1 gets 0–14 and slots 3 and 4 start at 15.
 */
using UnityEngine;

public class ShopMainMenu : MonoBehaviour
{
    void Awake()
    {
        //new weapons 4 shop every day
        int today = System.DateTime.Now.Day;
        int changeDay = PlayerPrefs.GetInt("weaponChange");

        if (today != changeDay)
        {
            PlayerPrefs.SetInt("weaponShop1", Random.Range(0, 15));
            PlayerPrefs.SetInt("weaponShop2", Random.Range(5, GameObject.Find("_WeaponCollector").GetComponent<WeaponCollector>().Weapons.Length));
            PlayerPrefs.SetInt("weaponShop3", Random.Range(15, GameObject.Find("_WeaponCollector").GetComponent<WeaponCollector>().Weapons.Length));
            PlayerPrefs.SetInt("weaponShop4", Random.Range(15, GameObject.Find("_WeaponCollector").GetComponent<WeaponCollector>().Weapons.Length));
        }
        // The day is stored on every Awake, so the next reroll needs a different day number.
        PlayerPrefs.SetInt("weaponChange", today);
    }

}
