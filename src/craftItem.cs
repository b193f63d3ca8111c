/*
 * Drives one craftable recipe on the crafting screen. The public fields hold its cost in six saved
 * materials plus gold and gems. UpdateResourceView paints the shared requirement labels and the
 * shared craft button from the player's saved amounts, and CraftThisItem spends the cost and
 * grants the result. mainCraftSystem selects an instance, refreshes it, and calls CraftThisItem
 * only while canCreate is true, so the view must be refreshed before each craft.
 */
using UnityEngine;

public class craftItem : MonoBehaviour
{
    /// <summary>
    /// When set, this recipe marks itself as the selection at scene start; if several have it,
    /// whichever Start runs last holds the selection.
    /// </summary>
    public bool targetFirst;
    /// <summary>
    /// True means the result is a counted material stored under identificator; false means a weapon
    /// record is built instead.
    /// </summary>
    public bool itsResource;
    public string identificator;
    public int wood;
    public int iron;
    public int rock;
    public int powder;
    public int lava;
    public int diamond;
    public int gold;
    public int gem;

    /// <summary>
    /// Result of the last UpdateResourceView; it stays stale until that method runs again.
    /// </summary>
    public bool canCreate;

    void Start()
    {
        // Moves the shared selection frame onto this recipe, registers it with the craft system,
        // then fills the labels.
        if (targetFirst)
        {
            GameObject.Find("selectCraft").transform.position = transform.position;
            GameObject.Find("200.Craft").GetComponent<mainCraftSystem>().selectedItemCraft = gameObject;
            UpdateResourceView();
        }
    }

    public void CraftThisItem()
    {
        // Amounts are subtracted here without a check, because the caller relies on canCreate.
        // Gold and gems go through Menu.SetGoldGem with negated costs instead of direct
        // PlayerPrefs writes.
        PlayerPrefs.SetInt("wood", PlayerPrefs.GetInt("wood") - wood);
        PlayerPrefs.SetInt("iron", PlayerPrefs.GetInt("iron") - iron);
        PlayerPrefs.SetInt("rock", PlayerPrefs.GetInt("rock") - rock);
        PlayerPrefs.SetInt("powder", PlayerPrefs.GetInt("powder") - powder);
        PlayerPrefs.SetInt("lava", PlayerPrefs.GetInt("lava") - lava);
        PlayerPrefs.SetInt("diamond", PlayerPrefs.GetInt("diamond") - diamond);
        GameObject.Find("Menu").GetComponent<Menu>().SetGoldGem(-gold, -gem);

        if (itsResource)
        {
            // A missing key reads as 0, so the first craft stores 1.
            PlayerPrefs.SetInt(identificator, PlayerPrefs.GetInt(identificator) + 1);
        }
        else
        {
            // Builds a semicolon-separated record: identificator, the status crafted, then random
            // values in the same order itemSelected.SetSelected reads them by index (level,
            // damage, crit, stun, disarm, then the buffs). Unity's integer Random.Range excludes
            // its upper bound, so level is 2 to 11 and the damage bonus is -5 to 20.
            string add = "";
            add += identificator + ";";
            add += "crafted";
            add += ";" + Random.Range(2, 12);
            add += ";" + Random.Range(-5, 21);
            add += ";" + Random.Range(0, 11);
            add += ";" + Random.Range(10, 110);
            add += ";" + Random.Range(0, 11);
            add += ";" + Random.Range(0, 0);
            add += ";" + Random.Range(0, 10);
            GameObject.Find("Menu").GetComponent<Menu>().CreateWeaponItem(add);
        }
        // Refreshes labels and button so the lower stock shows at once, and a second craft is
        // blocked if it is no longer affordable.
        UpdateResourceView();
    }


    public void UpdateResourceView()
    {
        // Starts true and is cleared by any shortfall, but every resource is still checked so all
        // labels update. Example: 3 wood saved against a cost of 5 shows 3 / 5 in red and clears
        // canCreate.
        canCreate = true;
        int playerWood = PlayerPrefs.GetInt("wood");
        GameObject.Find("t_wood").GetComponent<TextMesh>().text = playerWood + " / " + wood;
        if (playerWood >= wood)
        {
            GameObject.Find("t_wood").GetComponent<TextMesh>().color = Color.green;
        }
        else
        {
            GameObject.Find("t_wood").GetComponent<TextMesh>().color = Color.red;
            canCreate = false;
        }
        int playerIron = PlayerPrefs.GetInt("iron");
        GameObject.Find("t_iron").GetComponent<TextMesh>().text = playerIron + " / " + iron;
        if (playerIron >= iron)
        {
            GameObject.Find("t_iron").GetComponent<TextMesh>().color = Color.green;
        }
        else
        {
            GameObject.Find("t_iron").GetComponent<TextMesh>().color = Color.red;
            canCreate = false;
        }
        int playerRock = PlayerPrefs.GetInt("rock");
        GameObject.Find("t_rock").GetComponent<TextMesh>().text = playerRock + " / " + rock;
        if (playerRock >= rock)
        {
            GameObject.Find("t_rock").GetComponent<TextMesh>().color = Color.green;
        }
        else
        {
            GameObject.Find("t_rock").GetComponent<TextMesh>().color = Color.red;
            canCreate = false;
        }
        int playerPowder = PlayerPrefs.GetInt("powder");
        GameObject.Find("t_powder").GetComponent<TextMesh>().text = playerPowder + " / " + powder;
        if (playerPowder >= powder)
        {
            GameObject.Find("t_powder").GetComponent<TextMesh>().color = Color.green;
        }
        else
        {
            GameObject.Find("t_powder").GetComponent<TextMesh>().color = Color.red;
            canCreate = false;
        }
        int playerLava = PlayerPrefs.GetInt("lava");
        GameObject.Find("t_lava").GetComponent<TextMesh>().text = playerLava + " / " + lava;
        if (playerLava >= lava)
        {
            GameObject.Find("t_lava").GetComponent<TextMesh>().color = Color.green;
        }
        else
        {
            GameObject.Find("t_lava").GetComponent<TextMesh>().color = Color.red;
            canCreate = false;
        }
        int playerDiamond = PlayerPrefs.GetInt("diamond");
        GameObject.Find("t_diamond").GetComponent<TextMesh>().text = playerDiamond + " / " + diamond;
        if (playerDiamond >= diamond)
        {
            GameObject.Find("t_diamond").GetComponent<TextMesh>().color = Color.green;
        }
        else
        {
            GameObject.Find("t_diamond").GetComponent<TextMesh>().color = Color.red;
            canCreate = false;
        }
        int playerGold = PlayerPrefs.GetInt("gold");
        // Gold and gem labels show only the cost, not the owned amount, but they are coloured by
        // the same rule.
        GameObject.Find("t_goldNeed").GetComponent<TextMesh>().text = "" + gold;
        if (playerGold >= gold)
        {
            GameObject.Find("t_goldNeed").GetComponent<TextMesh>().color = Color.green;
        }
        else
        {
            GameObject.Find("t_goldNeed").GetComponent<TextMesh>().color = Color.red;
            canCreate = false;
        }
        int playerGem = PlayerPrefs.GetInt("gem");
        GameObject.Find("t_gemNeed").GetComponent<TextMesh>().text = "" + gem;
        if (playerGem >= gem)
        {
            GameObject.Find("t_gemNeed").GetComponent<TextMesh>().color = Color.green;
        }
        else
        {
            GameObject.Find("t_gemNeed").GetComponent<TextMesh>().color = Color.red;
            canCreate = false;
        }

        // The tag decides clickability: mainCraftSystem reacts only to hits tagged Button, so the
        // grey, untagged button ignores clicks.
        if(!canCreate)
        {
            GameObject.Find("b_craftItem").GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
            GameObject.Find("b_craftItem").tag = "Untagged";
        }
        else
        {
            GameObject.Find("b_craftItem").GetComponent<SpriteRenderer>().color = new Color(0, 1f, 0);
            GameObject.Find("b_craftItem").tag = "Button";
        }
    }
}
