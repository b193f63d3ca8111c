/*
 * Runs a character level-up panel. RandomSkill raises charLevel and one of eight skill counters
 * picked at random, and spawns an effect at that skill's object. UpdateSkillsInfo writes every
 * counter, the level and the gem cost into text objects, and enables the upgrade button only when
 * the stored gems cover that cost.
 */
using UnityEngine;

public class characterUpgrade : MonoBehaviour
{
    public GameObject upgradeEffect;
    void Start()
    {
        UpdateSkillsInfo();
    }

    public void RandomSkill()
    {
        // charLevel rises before the skill roll, so the next UpdateSkillsInfo prices the following
        // upgrade at the new level.
        PlayerPrefs.SetInt("charLevel", (PlayerPrefs.GetInt("charLevel") + 1));

        string skill = " ";

        // The upper bound is exclusive, so a ranges over 1–8 and one of the eight skill names is
        // always picked.
        int a = Random.Range(1, 9);
        if (a == 1) skill = "maxHp";
        if (a == 2) skill = "stunLess";
        if (a == 3) skill = "lifeSteal";
        if (a == 4) skill = "speed";
        if (a == 5) skill = "backDamage";
        if (a == 6) skill = "chanceRevive";
        if (a == 7) skill = "regenHp";
        if (a == 8) skill = "critDamage";

        PlayerPrefs.SetInt(skill, (PlayerPrefs.GetInt(skill) + 1));

       // The effect spawns at the scene object named exactly like the skill key and is parented to
       // this panel.
       Instantiate(upgradeEffect, GameObject.Find(skill).transform.position, upgradeEffect.transform.rotation).transform.parent = transform;
    }

    public void UpdateSkillsInfo()
    {
        GameObject.Find("t_s_maxHp").GetComponent<TextMesh>().text = "" + PlayerPrefs.GetInt("maxHp");
        GameObject.Find("t_s_stunLess").GetComponent<TextMesh>().text = "" + PlayerPrefs.GetInt("stunLess");
        GameObject.Find("t_s_lifeSteal").GetComponent<TextMesh>().text = "" + PlayerPrefs.GetInt("lifeSteal");
        GameObject.Find("t_s_speed").GetComponent<TextMesh>().text = "" + PlayerPrefs.GetInt("speed");
        GameObject.Find("t_s_backDamage").GetComponent<TextMesh>().text = "" + PlayerPrefs.GetInt("backDamage");
        GameObject.Find("t_s_chanceRevive").GetComponent<TextMesh>().text = "" + PlayerPrefs.GetInt("chanceRevive");
        GameObject.Find("t_s_regenHp").GetComponent<TextMesh>().text = "" + PlayerPrefs.GetInt("regenHp");
        GameObject.Find("t_s_critDamage").GetComponent<TextMesh>().text = "" + PlayerPrefs.GetInt("critDamage");

        GameObject.Find("t_charLevel").GetComponent<TextMesh>().text = "" + PlayerPrefs.GetInt("charLevel");

        ///price need
        GameObject.Find("t_costGemUpgrade").GetComponent<TextMesh>().text = "" + (30 + PlayerPrefs.GetInt("charLevel") * 2);

        // The cost grows by 2 gems per level: at charLevel 5 it is 30 + 5 × 2 = 40. The button
        // turns green and is tagged Button only when gem is at least that much.
        if (PlayerPrefs.GetInt("gem") >= (30 + PlayerPrefs.GetInt("charLevel") * 2))
        {
            GameObject.Find("b_skillLevelUp").GetComponent<SpriteRenderer>().color = Color.green;
            GameObject.Find("b_skillLevelUp").tag = "Button";
        }
        else
        {
            GameObject.Find("b_skillLevelUp").GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
            GameObject.Find("b_skillLevelUp").tag = "Untagged";
        }
    }
}
