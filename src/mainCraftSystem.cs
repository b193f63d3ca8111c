/*
 * Handles clicks on the crafting screen. A left click raycasts at the pointer and either selects a
 * recipe tagged CraftItem or acts on a button tagged Button. A three-page list is paged by sliding
 * the _CraftView container. Crafting refreshes the selected recipe first and calls CraftThisItem
 * only while its canCreate flag is true.
 */
using UnityEngine;

public class mainCraftSystem : MonoBehaviour
{
    /// <summary>
    /// Set by a recipe's Start when its targetFirst is on, or by a click.
    /// </summary>
    public GameObject selectedItemCraft;
    public GameObject createEffect;

    private int craftView;
    void Start()
    {
        CraftViewMain();
    }

    public void UpdateResourceViewSelected()
    {
        if(selectedItemCraft != null)
        {
            selectedItemCraft.GetComponent<craftItem>().UpdateResourceView();
        }
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A zero direction and zero distance turn the raycast into a point test for the
            // collider under the pointer.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero, 0f);
            if (hit)
            {
                if (hit.collider.tag == "CraftItem")
                {
                    GameObject.Find("s_click").GetComponent<AudioSource>().Play();
                    selectedItemCraft = hit.collider.gameObject;
                    GameObject.Find("selectCraft").transform.position = selectedItemCraft.transform.position;
                    selectedItemCraft.GetComponent<craftItem>().UpdateResourceView();
                }
                if (hit.collider.tag == "Button")
                {
                    if (hit.collider.name == "b_craftItem")
                    {
                        // Refreshing first makes canCreate reflect the current saved amounts
                        // rather than those at selection time.
                        selectedItemCraft.GetComponent<craftItem>().UpdateResourceView();
                        if (selectedItemCraft.GetComponent<craftItem>().canCreate)
                        {
                            selectedItemCraft.GetComponent<craftItem>().CraftThisItem();
                            Instantiate(createEffect, selectedItemCraft.transform.position, createEffect.transform.rotation);
                            GameObject.Find("s_blacksmith").GetComponent<AudioSource>().Play();
                        }
                    }
                    if(hit.collider.name == "b_craftListR")
                    {
                        craftView++;
                        CraftViewMain();
                    }
                    if (hit.collider.name == "b_craftListL")
                    {
                        craftView--;
                        CraftViewMain();
                    }
                }
            }
        }
    }

    private void CraftViewMain()
    {
        // Wraps the page index into 0 to 2: -1 becomes 2 and 3 becomes 0.
        int craftViewStep = 3;
        if (craftView < 0)
        {
            craftView = craftViewStep - 1;
        }
        if (craftView > (craftViewStep - 1))
        {
            craftView = 0;
        }
        if (craftView == 0)
        {
            GameObject.Find("t_craftListNum").GetComponent<TextMesh>().text = "1 / " + craftViewStep;
        }
        if (craftView == 1)
        {
            GameObject.Find("t_craftListNum").GetComponent<TextMesh>().text = "2 / " + craftViewStep;
        }
        if (craftView == 2)
        {
            GameObject.Find("t_craftListNum").GetComponent<TextMesh>().text = "3 / " + craftViewStep;
        }
        // Each page is 20 units wide, so page 3 (index 2) puts the container at x = 40.
        GameObject.Find("_CraftView").transform.localPosition = new Vector3(craftView * 20, 0, 0);
    }
}
