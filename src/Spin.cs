/*
 * Drives a prize wheel. DoSpin moves spinCostPlane aside and sets timer to -2.5. Update then turns
 * spinCircle at 1500 degrees per second until timer passes zero, spawns an effect, picks a prize
 * and starts timer2, which moves the plane back after another 2.5 seconds. SelectPrize snaps the
 * wheel into the sector of the chosen reward and adds that reward to the stored prefs.
 */
using UnityEngine;

public class Spin : MonoBehaviour
{
    float timer;
    float timer2;
    public GameObject EffectSpin;
    
    GameObject spinCircle;


    string lastDate;
    void Start()
    {
        spinCircle = GameObject.Find("spinCircle");
        System.DateTime now = System.DateTime.Now;

        // The "spine" key holds a time string in the format below; when it is missing, it is
        // seeded with the current time.
        if (PlayerPrefs.GetString("spine") == "") PlayerPrefs.SetString("spine", System.DateTime.Now.ToString("yyMMddHHmmssmm"));
        var dt = System.DateTime.ParseExact(PlayerPrefs.GetString("spine"), "yyMMddHHmmssmm", null);

        // Once the stored time has passed, the cost plane is pushed 9999 units aside; otherwise
        // the red marker is removed.
        if (now > dt)
        {
            GameObject.Find("spinCostPlane").transform.Translate(Vector3.right * 9999);
        }
        else
        {
            Destroy(GameObject.Find("redMarkerSpin"));
        }
    }


    void Update()
    {
        // A negative timer means a spin is running; it counts up by frame time until it crosses
        // zero.
        if (timer < 0)
        {
            timer += Time.deltaTime;
            spinCircle.transform.Rotate(Vector3.forward * 1500 * Time.deltaTime);
        }
        if (timer > 0)
        {
            timer = 0;
            timer2 = -2.5f;
            Instantiate(EffectSpin, transform.position, transform.rotation).transform.localScale *= 2.5f;
            SelectPrize();
        }

        if (timer2 < 0) timer2 += Time.deltaTime;
        if (timer2 > 0)
        {
            timer2 = 0;
            // Reverses the 999-unit shift made in DoSpin.
            GameObject.Find("spinCostPlane").transform.Translate(-Vector3.right * 999);
        }
    }

    public void DoSpin()
    {
        GameObject.Find("spinCostPlane").transform.position = new Vector3(0, -2.2f, 0);
        GameObject.Find("spinCostPlane").transform.Translate(Vector3.right * 999);
        timer = -2.5f;
    }

    void SelectPrize()
    {
        // Random.Range(0, 8) returns 0–7. Prize 0 needs three zero rolls in a row, the last one
        // out of 0–2, so its chance is 1/8 × 1/8 × 1/3 = 1/192. Prizes 1 and 2 get 28/192 each,
        // and prizes 3–7 get 27/192 each.
        int prize = Random.Range(0, 8);
        if (prize == 0) prize = Random.Range(0, 8);
        if (prize == 0) prize = Random.Range(0, 3);

        //scroll
        if (prize == 0)
        {
            // Each prize sets the wheel to a random angle inside its own sector, so the sector
            // shown matches the reward paid.
            spinCircle.transform.localEulerAngles = new Vector3(0, 0, Random.Range(5, 40));
            PlayerPrefs.SetInt("scrollUpgrade", PlayerPrefs.GetInt("scrollUpgrade") + 1);
        }
        if (prize == 1)
        {
            spinCircle.transform.localEulerAngles = new Vector3(0, 0, Random.Range(50, 85));
            PlayerPrefs.SetInt("wood", PlayerPrefs.GetInt("wood") + 50);
        }
        if (prize == 2)
        {
            spinCircle.transform.localEulerAngles = new Vector3(0, 0, Random.Range(95, 130));
            PlayerPrefs.SetInt("iron", PlayerPrefs.GetInt("iron") + 50);
        }
        if (prize == 3)
        {
            spinCircle.transform.localEulerAngles = new Vector3(0, 0, Random.Range(138, 175));
            PlayerPrefs.SetInt("lava", PlayerPrefs.GetInt("lava") + 50);
        }
        if (prize == 4)
        {
            spinCircle.transform.localEulerAngles = new Vector3(0, 0, Random.Range(185, 220));
            PlayerPrefs.SetInt("rock", PlayerPrefs.GetInt("rock") + 50);
        }
        if (prize == 5)
        {
            spinCircle.transform.localEulerAngles = new Vector3(0, 0, Random.Range(225, 265));
            PlayerPrefs.SetInt("diamond", PlayerPrefs.GetInt("diamond") + 50);
        }
        if (prize == 6)
        {
            spinCircle.transform.localEulerAngles = new Vector3(0, 0, Random.Range(275, 310));
            PlayerPrefs.SetInt("powder", PlayerPrefs.GetInt("powder") + 50);
        }
        if (prize == 7)
        {
            spinCircle.transform.localEulerAngles = new Vector3(0, 0, Random.Range(320, 355));
            GameObject.Find("Menu").GetComponent<Menu>().SetGoldGem(4000, 0);
        }

        // Every prize except 0 refreshes the resource view on the 200.Craft object.
        if (prize > 0) GameObject.Find("200.Craft").GetComponent<mainCraftSystem>().UpdateResourceViewSelected();
        spinCircle.GetComponent<AudioSource>().Play();
    }
}
