using UnityEngine;

public class NewWeaponBonusScroll : MonoBehaviour
{
    public GameObject endLevelPref;
}
