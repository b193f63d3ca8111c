/*
 * Grants the daily reward at scene start unless the saved day equals today; in that case the
 * object destroys itself.
 */
using UnityEngine;
using System;

public class dailyReward : MonoBehaviour
{
    void Start()
    {
        transform.position = Vector3.zero;
        // Only the day of the month is compared, so a saved 5 matches the 5th of any month.
        int curDayDaily = DateTime.Now.Day;
        int playerDayDaily = PlayerPrefs.GetInt("dailyRew5");

        if (curDayDaily == playerDayDaily)
        {
            Destroy(gameObject);
        }
        else
        {
            GetComponent<GetResources>().DailyReward();
            PlayerPrefs.SetInt("dailyRew5", curDayDaily);
        }
    }
}
