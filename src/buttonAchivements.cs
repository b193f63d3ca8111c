/*
 * Shows one achievement button whose state is kept in the int pref named by pref: 0 locked, 1
 * earned and claimable, 2 claimed. Start paints that state. While the achievement is still locked,
 * Start also checks whether StoryLevel or SurvDeath has crossed its threshold and, if so, unlocks
 * it on the spot. GetAchiv pays the reward for that key through Menu.SetGoldGem, stores 2 and
 * greys the button, which is the same state Start rebuilds on later loads.
 */
using UnityEngine;

public class buttonAchivements : MonoBehaviour
{
    public string pref;
    public GameObject locks;
    public GameObject buttn;
    public GameObject img_reward;

    void Start()
    {
        // Every instance renames itself b_achi, so all achievement buttons share one object name
        // and only pref tells them apart.
        gameObject.name = "b_achi";

        if (PlayerPrefs.GetInt(pref) > 0)
        {
            Destroy(locks);
            // State 2 means claimed: the button is greyed and the reward image is moved about 9999
            // units up.
            if (PlayerPrefs.GetInt(pref) == 2)
            {
                buttn.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
                img_reward.transform.localPosition = new Vector3(1.3f, 9999.15f, 0f);
            }
            // State 1 means claimable: the button turns green, is tagged Button so it takes
            // clicks, and the red marker is placed on the panel.
            if (PlayerPrefs.GetInt(pref) == 1)
            {
                buttn.GetComponent<SpriteRenderer>().color = new Color(0, 0.7f, 0);
                gameObject.tag = "Button";
                GameObject.Find("redMarkerAchi").transform.localPosition = new Vector3(1.7f, -0.66f, 0f);
            }
        }
        else
        {
            // StoryLevel is stored as a string and must parse as an integer, or int.Parse throws.
            // The story thresholds are strict, so ach1 needs level 21 or more, and ach6 needs more
            // than 100.
            if (pref == "ach1" && int.Parse(PlayerPrefs.GetString("StoryLevel")) > 20)
            {
                PlayerPrefs.SetInt(pref, 1);
                Destroy(locks);
                buttn.GetComponent<SpriteRenderer>().color = new Color(0, 0.7f, 0);
                gameObject.tag = "Button";
            }
            if (pref == "ach2" && int.Parse(PlayerPrefs.GetString("StoryLevel")) > 35)
            {
                PlayerPrefs.SetInt(pref, 1);
                Destroy(locks);
                buttn.GetComponent<SpriteRenderer>().color = new Color(0, 0.7f, 0);
                gameObject.tag = "Button";
            }
            if (pref == "ach3" && int.Parse(PlayerPrefs.GetString("StoryLevel")) > 50)
            {
                PlayerPrefs.SetInt(pref, 1);
                Destroy(locks);
                buttn.GetComponent<SpriteRenderer>().color = new Color(0, 0.7f, 0);
                gameObject.tag = "Button";
            }
            if (pref == "ach4" && int.Parse(PlayerPrefs.GetString("StoryLevel")) > 65)
            {
                PlayerPrefs.SetInt(pref, 1);
                Destroy(locks);
                buttn.GetComponent<SpriteRenderer>().color = new Color(0, 0.7f, 0);
                gameObject.tag = "Button";
            }
            if (pref == "ach5" && int.Parse(PlayerPrefs.GetString("StoryLevel")) > 80)
            {
                PlayerPrefs.SetInt(pref, 1);
                Destroy(locks);
                buttn.GetComponent<SpriteRenderer>().color = new Color(0, 0.7f, 0);
                gameObject.tag = "Button";
            }
            if (pref == "ach6" && int.Parse(PlayerPrefs.GetString("StoryLevel")) > 100)
            {
                PlayerPrefs.SetInt(pref, 1);
                Destroy(locks);
                buttn.GetComponent<SpriteRenderer>().color = new Color(0, 0.7f, 0);
                gameObject.tag = "Button";
            }
            // The SurvDeath thresholds are inclusive: ach7 unlocks at exactly 5, then 10, 15, 20
            // and 25, and ach12 at 35.
            if (pref == "ach7" && (PlayerPrefs.GetInt("SurvDeath") >= 5))
            {
                PlayerPrefs.SetInt(pref, 1);
                Destroy(locks);
                buttn.GetComponent<SpriteRenderer>().color = new Color(0, 0.7f, 0);
                gameObject.tag = "Button";
            }
            if (pref == "ach8" && (PlayerPrefs.GetInt("SurvDeath") >= 10))
            {
                PlayerPrefs.SetInt(pref, 1);
                Destroy(locks);
                buttn.GetComponent<SpriteRenderer>().color = new Color(0, 0.7f, 0);
                gameObject.tag = "Button";
            }
            if (pref == "ach9" && (PlayerPrefs.GetInt("SurvDeath") >= 15))
            {
                PlayerPrefs.SetInt(pref, 1);
                Destroy(locks);
                buttn.GetComponent<SpriteRenderer>().color = new Color(0, 0.7f, 0);
                gameObject.tag = "Button";
            }
            if (pref == "ach10" && (PlayerPrefs.GetInt("SurvDeath") >= 20))
            {
                PlayerPrefs.SetInt(pref, 1);
                Destroy(locks);
                buttn.GetComponent<SpriteRenderer>().color = new Color(0, 0.7f, 0);
                gameObject.tag = "Button";
            }
            if (pref == "ach11" && (PlayerPrefs.GetInt("SurvDeath") >= 25))
            {
                PlayerPrefs.SetInt(pref, 1);
                Destroy(locks);
                buttn.GetComponent<SpriteRenderer>().color = new Color(0, 0.7f, 0);
                gameObject.tag = "Button";
            }
            if (pref == "ach12" && (PlayerPrefs.GetInt("SurvDeath") >= 35))
            {
                PlayerPrefs.SetInt(pref, 1);
                Destroy(locks);
                buttn.GetComponent<SpriteRenderer>().color = new Color(0, 0.7f, 0);
                gameObject.tag = "Button";
            }
        }
    }

    /// <summary>
    /// Pays gold and gems matched to this key; for example, ach4 gives 34000 gold and 55 gems. A
    /// pref outside ach1–ach12 pays nothing but is still marked claimed below.
    /// </summary>
    public void GetAchiv()
    {
        if (pref == "ach1") GameObject.Find("Menu").GetComponent<Menu>().SetGoldGem(5000, 20);
        if (pref == "ach2") GameObject.Find("Menu").GetComponent<Menu>().SetGoldGem(10000, 30);
        if (pref == "ach3") GameObject.Find("Menu").GetComponent<Menu>().SetGoldGem(20000, 40);
        if (pref == "ach4") GameObject.Find("Menu").GetComponent<Menu>().SetGoldGem(34000, 55);
        if (pref == "ach5") GameObject.Find("Menu").GetComponent<Menu>().SetGoldGem(50000, 75);
        if (pref == "ach6") GameObject.Find("Menu").GetComponent<Menu>().SetGoldGem(100000, 100);

        if (pref == "ach7") GameObject.Find("Menu").GetComponent<Menu>().SetGoldGem(3000, 10);
        if (pref == "ach8") GameObject.Find("Menu").GetComponent<Menu>().SetGoldGem(6000, 15);
        if (pref == "ach9") GameObject.Find("Menu").GetComponent<Menu>().SetGoldGem(10000, 20);
        if (pref == "ach10") GameObject.Find("Menu").GetComponent<Menu>().SetGoldGem(15000, 30);
        if (pref == "ach11") GameObject.Find("Menu").GetComponent<Menu>().SetGoldGem(30000, 50);
        if (pref == "ach12") GameObject.Find("Menu").GetComponent<Menu>().SetGoldGem(50000, 70);

        GetComponent<AudioSource>().Play();

        // Writing 2 and untagging leaves the button in the claimed state that Start shows on later
        // loads.
        PlayerPrefs.SetInt(pref, 2);
        gameObject.tag = "Untagged";
        img_reward.transform.localPosition = new Vector3(1.3f, 9999.15f, 0f);

        buttn.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
    }
}
