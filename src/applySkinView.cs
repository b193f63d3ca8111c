/*
 * Holds an empty ApplySkinView handler and an empty Update.
 */
using UnityEngine;

public class applySkinView : MonoBehaviour
{
    void ApplySkinView(int num)
    {
    }

    void Update()
    {

    }

  
}
