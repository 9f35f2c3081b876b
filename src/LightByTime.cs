/*
 * Turns a light with the wall clock. Start rounds the time to the nearest hour, maps that hour to
 * a yaw angle and stores the found light's color. Update wraps the angle through TimeLimit and,
 * every ten seconds, lets TimeChange nudge the angle and the color.
 */
using System;
using UnityEngine;
public class LightByTime : MonoBehaviour
{
    public GameObject GOLight;
    public float time_min;
    public int timehour;
    public float timem = 90;

    public Color crc;
    public bool bol1;

    public float c1 = 255;
    public float c2 = 255;
    public float c3 = 255;
    // Use this for initialization
    void Start()
    {
        if (System.DateTime.Now.Minute < 30)
        {
            timehour = System.DateTime.Now.Hour;
        }
        else
        {
            timehour = System.DateTime.Now.Hour + 1;
        }
        // Each hour adds 15 degrees from 90 at hour 6, so hour 14 gives 90 + 8 × 15 = 210.
        timem = 90 + (timehour - 6) * 15;//6~12  90~180  12~21  180~315   21~24  315~360
                                         //12~18 180~270

        GOLight = GameObject.Find("LightByTime");
        crc = GOLight.GetComponent<Light>().color;
        TimeChange();

    }

    // Update is called once per frame
    void Update()
    {
        // At hour 20 the color goes back to its Start value every frame, which undoes TimeChange's
        // drift.
        if (timehour == 20)
        {
            bol1 = true;
            if (bol1 == true)
            {
                GOLight.GetComponent<Light>().color = crc;
            }

        }
        if (timehour == 21)
        {
            bol1 = false;

        }

        TimeLimit();
        time_min += Time.deltaTime;
        if (time_min > 10)
        {
            TimeChange();
        }



    }
    protected void TimeChange()
    {

        timem += 15f / 360;

        GOLight.transform.localEulerAngles = new Vector3(50, timem, 0);

        if (timehour < 13)
        {
            // Before hour 13 the color grows by color / (c1 × 360), which is 1/91800 of itself
            // with c1 at 255. From hour 13 on it shrinks by the same share.
            GOLight.GetComponent<Light>().color += GOLight.GetComponent<Light>().color / (c1 * 60 * 6);
        }
        else
        {
            GOLight.GetComponent<Light>().color -= GOLight.GetComponent<Light>().color / (c1 * 60 * 6);

        }


        time_min = 0;

    }


    public void TimeLimit()
    {
        if (timem < 90)

        {
            timem += 360;
        }


        // The Light stays on only inside (90, 270). From 270 to 450 it is turned off and the color
        // set to black. An angle outside (90, 450), exactly 90 included, drops by 360.
        if (90 < timem && timem < 450)
        {
            if (90 < timem && timem < 270)
            {
                this.transform.GetComponent<Light>().enabled = true;
            }
            else
            {
                this.transform.GetComponent<Light>().enabled = false;
                GOLight.GetComponent<Light>().color = Color.black;
            }

        }
        else
        {
            timem -= 360;

        }


    }

}
