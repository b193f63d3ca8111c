/*
 * Stats of one weapon. When it collides with another object carrying Controll, other than its own
 * player, it calls DoDamage with its damage and stunCoeficient on the Stats of that object's
 * parent.
 */
using UnityEngine;

public class WeaponMain : MonoBehaviour
{
    public GameObject player;
    public string weaponName;
    public float damage;
    public float chanceCrit;
    public float stunCoeficient;
    public float chanceDisarm;
    public float fireDamage;
    public float lifeSteal;

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (player != null && collision.gameObject != player && collision.gameObject.GetComponent<Controll>())
        {
            collision.gameObject.transform.parent.GetComponent<Stats>().DoDamage(damage, stunCoeficient);
        }
    }
}
