/*
 * Runs a skin picker: on start it builds a grid of skin icons from the head sprites held by
 * _SkinCollector and puts the saved skin on the preview figure. Each left click is raycast.
 * Hitting an icon tagged Skin moves the pick marker and previews that skin, then shows a use
 * button if the skin is owned or a buy button coloured by affordability. Hitting the Button-tagged
 * buy or use button saves the choice. selectedSkin, a numeric string, is the state that the click
 * handler, the buy and use actions and the grid refresh all share.
 */
using UnityEngine;

public class SelectSkin : MonoBehaviour
{
    public GameObject itemPrefab;

    private GameObject skinCollector;
    private GameObject pickSkin;
    private GameObject b_useSkin;
    private GameObject b_buySkin;
    /// <summary>
    /// Price of the last clicked unowned skin; the buy branch in Update checks gold against this
    /// value again before charging it.
    /// </summary>
    private int skinGold;
    private GameObject t_hpSkinBonus;

    /// <summary>
    /// Index of the skin being viewed, kept as text because it comes from the clicked collider's
    /// name; every use parses it back with int.Parse, so icon names must be integers.
    /// </summary>
    string selectedSkin;

    void Start()
    {
        skinCollector = GameObject.Find("_SkinCollector");
        b_useSkin = GameObject.Find("b_useSkin");
        b_buySkin = GameObject.Find("b_buySkin");
        // These lookups must run before UpdateItemsView below, which writes to t_hpSkinBonus and
        // parses selectedSkin.
        t_hpSkinBonus = GameObject.Find("t_hpSkinBonus");
        //current selected skin
        selectedSkin = "" + PlayerPrefs.GetInt("curSkin");
        //hide offers
        b_buySkin.SetActive(false);
        b_useSkin.SetActive(false);
        //pick look
        pickSkin = GameObject.Find("pickSkin");
        //load items
        UpdateItemsView();
        //current skin for view
        SetSkinView(PlayerPrefs.GetInt("curSkin"));
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A zero-length ray from the cursor's world point returns the 2D collider lying under
            // the click, if any.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit)
            {
                if (hit.collider.tag == "Skin")
                {

                    GameObject.Find("s_click").GetComponent<AudioSource>().Play();
                    
                    pickSkin.transform.position = hit.collider.transform.position;
                    // The icon's name doubles as its index into the SkinCollector arrays, so
                    // hpBonus, skinPrice and the sprite arrays must all be long enough for it.
                    selectedSkin = hit.collider.name;

                    //view
                    SetSkinView(int.Parse(selectedSkin));
                    t_hpSkinBonus.GetComponent<TextMesh>().text = "+" + skinCollector.GetComponent<SkinCollector>().hpBonus[int.Parse(selectedSkin)];

                    ///need to buy???
                    if (PlayerPrefs.GetInt("s" + selectedSkin) == 1)
                    {
                        b_buySkin.SetActive(false);
                        b_useSkin.SetActive(true);
                    }
                    else
                    {
                        // A skin counts as owned only when its "s"+index key is 1; otherwise its
                        // price is read from skinPrice at the same index.
                        skinGold = skinCollector.GetComponent<SkinCollector>().skinPrice[int.Parse(selectedSkin)];
                        b_buySkin.SetActive(true);
                        b_useSkin.SetActive(false);

                        //enough gold??
                        if (PlayerPrefs.GetInt("gold") >= skinGold)
                        {
                            b_buySkin.GetComponent<SpriteRenderer>().color = Color.green;
                            // Tagging the buy button Button is what lets the Button branch below
                            // react to it; the grey branch untags it, so clicks on it do nothing.
                            b_buySkin.tag = "Button";
                            GameObject.Find("t_priceSkin").GetComponent<TextMesh>().text = "" + skinGold;
                        }
                        else
                        {
                            GameObject.Find("t_priceSkin").GetComponent<TextMesh>().text = "" + skinGold;
                            b_buySkin.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
                            b_buySkin.tag = "Untagged";
                        }
                    }
                }

                //BUTTONS
                if (hit.collider.tag == "Button")
                {
                    // Gold is checked again here, since it may have changed after the icon was
                    // picked. Buying charges through Menu.SetGoldGem with a negative amount,
                    // unlocks the skin and equips it at once, so both offer buttons end up hidden.
                    if (hit.collider.name == "b_buySkin" && PlayerPrefs.GetInt("gold") >= skinGold)
                    {
                        GameObject.Find("Menu").GetComponent<Menu>().SetGoldGem(-skinGold, 0);
                        PlayerPrefs.SetInt("s" + selectedSkin, 1); //skin unlocked
                        b_buySkin.SetActive(false);
                        b_useSkin.SetActive(true);

                        PlayerPrefs.SetInt("curSkin", int.Parse(selectedSkin));
                        b_useSkin.SetActive(false);
                        UpdateItemsView();

                    }
                    if (hit.collider.name == "b_useSkin")
                    {
                        PlayerPrefs.SetInt("curSkin", int.Parse(selectedSkin));
                        b_useSkin.SetActive(false);
                        UpdateItemsView();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Puts the skin at index num on the preview body; both hands share one hand sprite and both
    /// legs one leg sprite, so num must be valid in all four arrays.
    /// </summary>
    void SetSkinView(int num)
    {
        GameObject.Find("headSkin").GetComponent<SpriteRenderer>().sprite = skinCollector.GetComponent<SkinCollector>().head[num];
        GameObject.Find("bodySkin").GetComponent<SpriteRenderer>().sprite = skinCollector.GetComponent<SkinCollector>().body[num];
        GameObject.Find("hand1Skin").GetComponent<SpriteRenderer>().sprite = skinCollector.GetComponent<SkinCollector>().hand[num];
        GameObject.Find("hand2Skin").GetComponent<SpriteRenderer>().sprite = skinCollector.GetComponent<SkinCollector>().hand[num];
        GameObject.Find("leg1Skin").GetComponent<SpriteRenderer>().sprite = skinCollector.GetComponent<SkinCollector>().leg[num];
        GameObject.Find("leg2Skin").GetComponent<SpriteRenderer>().sprite = skinCollector.GetComponent<SkinCollector>().leg[num];
    }

    /// <summary>
    /// Rebuilds the icon grid with one icon per head sprite, so the head array's length sets how
    /// many skins are listed.
    /// </summary>
    void UpdateItemsView()
    {
        Sprite[] arrItems = skinCollector.GetComponent<SkinCollector>().head;
        float posY = 0.001f; float posX = 0.001f;

        foreach (Transform child in transform)
        {
            // Children named "empty" are kept; every other old icon is destroyed before the new
            // ones are spawned.
            if (child.name != "empty") Destroy(child.gameObject);
        }

        int i = 0;
        foreach (Sprite item in arrItems)
        {
            GameObject itemIcon = Instantiate(itemPrefab, transform.position + new Vector3(posX, posY, 0), itemPrefab.transform.rotation);
            itemIcon.transform.parent = transform;

            itemIcon.GetComponent<SpriteRenderer>().sprite = item;
            // Hands each icon its index through SendMessage to a SetParams method on the prefab.
            itemIcon.SendMessage("SetParams", i);

            posX = posX + 1.5f;
            // Rows hold five icons: x runs 0.001, 1.501, 3.001, 4.501 and 6.001, and the next step
            // to 7.501 wraps to a new row at 0, which again fits five (0 to 6).
            if (posX > 7)
            {
                posY -= 1.5f; posX = 0;
                // Rows sit at 0.001, -1.499, -2.999 and -4.499; the next would be -5.999, below
                // -5, so that row and every later one is placed at -999, far out of view.
                if (posY < -5) posY = -999;
            }
            i++;
        }


        t_hpSkinBonus.GetComponent<TextMesh>().text = "+" + skinCollector.GetComponent<SkinCollector>().hpBonus[int.Parse(selectedSkin)];
    }
}
