/*
 * Health of one fighter. While alive and below maxHp it regains regenHp per second, capped at
 * maxHp. DoDamage subtracts hp and sets stun times stunResist on each direct child that has
 * Controll. At zero hp or below, a bot raises MainConfig's death count and its whole fighter is
 * destroyed, while the hero calls Defeat. The dead flag then stops both regeneration and further
 * damage.
 */
using UnityEngine;

public class Stats : MonoBehaviour
{
    public float hp;
    public float maxHp;
    public float stunResist = 1f;
    public int chanceRevive;
    public int regenHp;

    private bool dead;

    void Update()
    {
        if (!dead && hp < maxHp)
        {
            hp += regenHp * Time.deltaTime;
            if (hp > maxHp) hp = maxHp;
        }
    }

    public void SetHpMax()
    {
        maxHp = hp;
    }

    public void DoDamage(float damage, float stun)
    {
        if (dead) return;
        hp -= damage;
        foreach (Transform child in transform)
        {
            if (child.GetComponent<Controll>())
            {
                child.GetComponent<Controll>().stun = stun * stunResist;
                if (hp <= 0) Die(child.GetComponent<Controll>().bot);
            }
        }
    }

    void Die(bool bot)
    {
        dead = true;
        if (bot)
        {
            GameObject.Find("MainConfig").GetComponent<MainConfig>().deathNum++;
            Destroy(gameObject);
        }
        else
        {
            GameObject.Find("MainConfig").GetComponent<MainConfig>().Defeat();
        }
    }
}
