/*
 * Gives a brief press effect: it shrinks its object to 90% on start, restores the scale once more
 * than 0.1 seconds have passed, then removes itself.
 */
using UnityEngine;

public class ButtonClickEffect : MonoBehaviour
{
    private float timer;

    void Start()
    {
        transform.localScale *= 0.9f;
    }

    void Update()
    {
        timer += Time.deltaTime;
        if (timer > 0.1f)
        {
            transform.localScale *= 1 / 0.9f;
            Destroy(this);
        }
    }
}
