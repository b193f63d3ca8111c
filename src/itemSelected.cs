/*
 * Fills the weapon detail panel for a saved item key. SetSelected reads the semicolon-separated
 * record stored under that key and looks up the base weapon by the index in field 0. It then
 * writes base stats plus the record's bonuses into the named child TextMesh labels. An empty key
 * hides the panel and shows the help legend instead, and the delete button is greyed and untagged
 * for the weapon saved as equipped.
 */
using UnityEngine;

public class itemSelected : MonoBehaviour
{
    public string selected;
    public void SetSelected(string item)
    {
        if (item != "")
        {
            if (item == PlayerPrefs.GetString("weapon"))
            {
                GameObject.Find("b_delete").GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
                GameObject.Find("b_delete").tag = "Untagged";
            }
            else
            {
                GameObject.Find("b_delete").GetComponent<SpriteRenderer>().color = Color.red;
                GameObject.Find("b_delete").tag = "Button";
            }
               
            
            GameObject.Find("helpLegend").transform.position = new Vector3(999,999,999);
            transform.localPosition = new Vector3(0,0,0);
            
            //0 номер оружия
            //1 статус модификации
            //2 Уровень модификации
            //3 урон
            //4 крит
            //5 сила оглушения
            //6 сила разоружения
            //7 бафф трения для оружия гативного
            //8 бафф веса для оружия гативного
            //9 ЛЕДЕНЕНИЕ

            string[] tempItem = PlayerPrefs.GetString(item).Split(';');

            // Field 0 must parse as an integer and be a valid index into WeaponCollector.Weapons.
            GameObject selectedWeapon = GameObject.Find("_WeaponCollector").GetComponent<WeaponCollector>().Weapons[int.Parse(tempItem[0])];

            foreach (Transform child in transform)
            {
                if(child.name == "t_weapName")
                {
                    child.GetComponent<TextMesh>().text = selectedWeapon.GetComponent<WeaponMain>().weaponName;
                }
                if (child.name == "t_weaponLevel")
                {
                    child.GetComponent<TextMesh>().text = tempItem[2];
                }
                if (child.name == "t_dmg")
                {
                    child.GetComponent<TextMesh>().text = "" + (selectedWeapon.GetComponent<WeaponMain>().damage + int.Parse(tempItem[3]));
                }

                if (child.name == "t_crit")
                {
                    child.GetComponent<TextMesh>().text = "" + (selectedWeapon.GetComponent<WeaponMain>().chanceCrit + int.Parse(tempItem[4])) + "%";
                }

                if (child.name == "t_stun")
                {
                    // The stun bonus is stored in hundredths: a field of 25 adds 0.25 to the base
                    // coefficient.
                    child.GetComponent<TextMesh>().text = "x " + (selectedWeapon.GetComponent<WeaponMain>().stunCoeficient + (int.Parse(tempItem[5]) / 100f));
                }

                if (child.name == "t_disarm")
                {
                    child.GetComponent<TextMesh>().text = "" + (selectedWeapon.GetComponent<WeaponMain>().chanceDisarm + int.Parse(tempItem[6])) + "%";
                }
                // Flight drag adds the field in thousandths and is clamped to at least 0.001, so a
                // large negative bonus cannot bring it to zero or below.
                float flyTemp = selectedWeapon.GetComponent<Rigidbody2D>().drag + int.Parse(tempItem[7]) / 1000f;
                if (flyTemp < 0.001f)
                {
                    flyTemp = 0.001f;
                }
                if (child.name == "t_fly")
                {
                    child.GetComponent<TextMesh>().text = "" + flyTemp;
                }
                if (child.name == "t_weight")
                {
                    // Integer division drops the last digit of the weight bonus: mass 1.5 and a
                    // field of 37 give 15 + 30 = 45.
                    child.GetComponent<TextMesh>().text = "" + (selectedWeapon.GetComponent<Rigidbody2D>().mass * 10f + int.Parse(tempItem[8]) / 10 * 10);
                }
                if (child.name == "t_fly")
                {
                    child.GetComponent<TextMesh>().text = "" + flyTemp;
                }
                float fireTempDmg = selectedWeapon.GetComponent<WeaponMain>().fireDamage;
                // The fire level is saved under f plus the item key and is tripled here.
                int fireLev = PlayerPrefs.GetInt("f" + item) * 3;
                if (child.name == "t_fireDmg")
                {
                    // Each part is shown as x + x/2 + x/4, and the level part uses integer
                    // division. Example: base 8 and level 2 (fireLev 6) give 8 + 4 + 2 + (6 + 3 +
                    // 1) = 24.
                    child.GetComponent<TextMesh>().text = "" + (fireTempDmg + fireTempDmg/2f + fireTempDmg/2/2 + (fireLev + fireLev/2 + fireLev/2/2));
                }
                if (child.name == "t_lifeSteal")
                {
                    child.GetComponent<TextMesh>().text = "" + selectedWeapon.GetComponent<WeaponMain>().lifeSteal+ "%";
                }
            }
        }
        else
        {
            // The panel is pushed far off screen rather than disabled.
            transform.localPosition = new Vector3(999,999, 0);
            GameObject.Find("helpLegend").transform.localPosition = Vector3.zero;
        }
    }

    void Update()
    {

    }
}
