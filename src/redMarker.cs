/*
 * Destroys itself and the gift object once every entry in objects reads as null, which is how
 * Unity reports destroyed objects.
 */
using UnityEngine;

public class redMarker : MonoBehaviour
{
    private float timer;
    public GameObject[] objects;
    private int nullNum;
    public GameObject gift;
    void Start()
    {
        nullNum = objects.Length;
    }
    void Update()
    {
        timer -= Time.deltaTime;
        // Timer starts at 0 and only decreases, so this check runs every frame.
        if (timer < 0.5f)
        {
            int nullInc = 0;
            foreach (GameObject someObj in objects)
            {
                if (someObj == null)
                {
                    nullInc++;
                }
                
            }
            if (nullInc >= nullNum)
            {
                Destroy(gameObject);
                Destroy(gift);
            }
        }
    }
}
