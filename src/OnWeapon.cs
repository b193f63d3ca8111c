/*
 * Lets a loose weapon be picked up: the first body with a Controll and no weapon that touches it
 * becomes its player, and the joint is enabled.
 */
using UnityEngine;

public class OnWeapon : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D collision)
    {
        Controll body = collision.gameObject.GetComponent<Controll>();
        if (body && !body.weapon)
        {
            GetComponent<WeaponMain>().player = collision.gameObject;
            GetComponent<DistanceJoint2D>().enabled = true;
            body.SetWeapon(gameObject);
            Destroy(this);
        }
    }
}
