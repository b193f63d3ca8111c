using UnityEngine;

public class NewWeaponBonusScroll : MonoBehaviour
{
    public GameObject endLevelPref;

    private void Start()
    {
        PlayerPrefs.SetInt("scrollUpgrade", PlayerPrefs.GetInt("scrollUpgrade") + 1);
        foreach (Transform child in Camera.main.transform)
        {
            if (child.name == "victoryMainPrefab")
            {
                GameObject scroll = child.GetComponent<victoryMainPrefab>().resurces.GetComponent<GetResources>().scroll;
                scroll.GetComponent<TextMesh>().text = "1";
                scroll.GetComponent<TextMesh>().color = Color.white;
            }
        }
    }
}
