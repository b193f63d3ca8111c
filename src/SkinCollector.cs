/*
 * Skin tables: sprites for each body part, plus HP bonus, price and name arrays.
 */
using UnityEngine;

public class SkinCollector : MonoBehaviour
{
    public Sprite[] head;
    public Sprite[] body;
    public Sprite[] hand;
    public Sprite[] leg;
    public int[] hpBonus;
    public int[] skinPrice;
    public string[] skinName;
}
