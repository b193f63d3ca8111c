/*
 * On start, looks among the main camera's direct children for one named victoryMainPrefab and
 * calls SavePref on that end screen's GetResources with its scroll text, 1 and the key
 * scrollUpgrade.
 */
using UnityEngine;

public class NewWeaponBonusScroll : MonoBehaviour
{
    public GameObject endLevelPref;

    private void Start()
    {
        foreach (Transform child in Camera.main.transform)
        {
            if (child.name == "victoryMainPrefab")
            {
                GetResources resources = child.GetComponent<victoryMainPrefab>().resurces.GetComponent<GetResources>();
                resources.SavePref(resources.scroll, 1, "scrollUpgrade");
            }
        }
    }
}
