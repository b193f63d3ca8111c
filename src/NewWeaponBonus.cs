using UnityEngine;

public class NewWeaponBonus : MonoBehaviour
{
    public GameObject endLevelPref;
}
