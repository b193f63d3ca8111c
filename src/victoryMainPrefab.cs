/*
 * Points an end screen at the object that holds its GetResources.
 */
using UnityEngine;

public class victoryMainPrefab : MonoBehaviour
{
    public GameObject resurces;
}
