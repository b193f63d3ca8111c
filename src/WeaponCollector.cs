/*
 * Catalogue of weapon templates, with prices at matching indices.
 */
using UnityEngine;

public class WeaponCollector : MonoBehaviour
{
    public GameObject[] Weapons;
    public int[] weaponPrice;
}
