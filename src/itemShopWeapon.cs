/*
 * Shows one shop offer whose weapon index is saved under prefsName. Start copies the sprite from
 * the weapon's weap2 child, looks up the gem price, and tints the backdrop by index range; BuyItem
 * spends gems and adds the weapon.
 */
using UnityEngine;

public class itemShopWeapon : MonoBehaviour
{
    public string prefsName;
    public GameObject textPrice;
    private int price;
    private int weapNum;
    private GameObject sdwWeapon;

    void Start()
    {
        foreach (Transform child in transform)
        {
            if (child.name == "bgWeapon")
            {
                sdwWeapon = child.gameObject;
            }
        }


        weapNum = PlayerPrefs.GetInt(prefsName);
        foreach (Transform child in GameObject.Find("_WeaponCollector").GetComponent<WeaponCollector>().Weapons[weapNum].transform)
        {
            if (child.name == "weap2")
            {
                GetComponent<SpriteRenderer>().sprite = child.GetComponent<SpriteRenderer>().sprite;
            }
        }
        price = GameObject.Find("_WeaponCollector").GetComponent<WeaponCollector>().weaponPrice[weapNum];
        textPrice.GetComponent<TextMesh>().text = "" + price;
        // Later checks override earlier ones: 15 to 20 is blue, 21 to 24 magenta, and 25 and up
        // red, so index 22 ends magenta.
        if(weapNum > 14)
        {
            sdwWeapon.GetComponent<SpriteRenderer>().color = new Color(0,0.5f,1f,0.3f);
        }
        if (weapNum > 20)
        {
            sdwWeapon.GetComponent<SpriteRenderer>().color = new Color(1, 0, 1, 0.3f);
        }
        if (weapNum > 24)
        {
            sdwWeapon.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 0.3f);
        }
    }

    public void BuyItem()
    {
        if(PlayerPrefs.GetInt("gem") >= price)
        {
            GameObject.Find("Menu").GetComponent<Menu>().SetGoldGem(0, -price);
            GameObject.Find("Menu").GetComponent<Menu>().AddWeaponItem(weapNum);
            // Destroying the entry keeps it from being bought twice.
            Destroy(gameObject);
        }
        else
        {
            // When the player is short of gems, the ShopMenu object is moved into view instead.
            GameObject.Find("ShopMenu").transform.localPosition = new Vector3(0,200,0);
        }
        
    }
}
