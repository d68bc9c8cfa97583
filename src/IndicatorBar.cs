/*
 * Shows a popup bar with an amount, a dollar or oil-field icon and a time label, and hides it
 * TimerValue seconds after the last UpdateBarInfo call or when the main menu's map object is
 * inactive. Start stores the instance statically and hides it, UpdateBarInfo fills the bar and
 * restarts the timer, and Update counts down live only for times under an hour.
 */
using UnityEngine;

public class IndicatorBar : MonoBehaviour {

    public Transform thisTransform;
    public GameObject thisGameObj;
    public UILabel amout;
    public UILabel timeLeft;
    public GameObject DollarIconGameObj;
    public GameObject OilFieldIconGameObj;
    public float TimerValue = 3f;

    /// <summary>
    /// Set in Start, so callers reach only the last started instance, and only after Start has run.
    /// </summary>
    public static IndicatorBar indicatorBar;

    float startTime;
    float lastTime;

    bool showTimer;
    int value;

    void Start()
    {
        indicatorBar = this;
        thisGameObj.SetActive(false);
        showTimer = false;
    }

    public void UpdateBarInfo(Vector3 pos,bool showMoneyIcon,float amoutValue,int time)
    {
        
        thisGameObj.SetActive(true);
        startTime = Time.time;
        // ConvertIntToRequiredFormat below turns this back on for times under an hour, so it must
        // be reset first.
        showTimer = false; //reset before checking

        if (showMoneyIcon)
        {
            DollarIconGameObj.SetActive(true);
            OilFieldIconGameObj.SetActive(false);
        }
        else
        {
            OilFieldIconGameObj.SetActive(true);
            DollarIconGameObj.SetActive(false);
        }

        amout.text = amoutValue.ToString();
        lastTime = startTime;
        value = time;
        timeLeft.text = ConvertIntToRequiredFormat(time);
    }

    void Update()
    {
        // Checked every frame, so the bar also stays hidden once its display time has run out.
        if(Time.time > (startTime + TimerValue))
        {
            thisGameObj.SetActive(false);
        }
        else
        {
            if (thisGameObj.activeInHierarchy)
            {
                if (!MainMenuControl.control.mapGO.activeInHierarchy)
                {
                    thisGameObj.SetActive(false);
                }
            }
        }

        if (thisGameObj.activeInHierarchy && showTimer && Time.time > lastTime + 1)
        {
            lastTime = Time.time; //everysecond passeed
            value--;
            int integerValue = value / 60;
            // Seconds split into minutes and seconds, e.g. value 125 gives "2m:5s".
            timeLeft.text = (integerValue + "m:" + (value - integerValue * 60) + "s");
        }
    }


    string ConvertIntToRequiredFormat(int valueToConvert)
    {
        string convertedValue = "00h:00m";
        int value = valueToConvert / 60;

        // One hour or more shows hours and minutes, e.g. 5400 seconds gives 90 minutes and
        // "1h:30m".
        if (value >= 60)
        {
            int integerVersion = 0;
      
            integerVersion = (value / 60);
            value = value - integerVersion * 60;

            if (integerVersion >= 24f)
            {
                int integerVersionTemp = 0;
               
                integerVersionTemp = (integerVersion / 24);
                integerVersion = (integerVersion - integerVersionTemp * 24);
                // Leftover hours are folded into minutes, e.g. 90000 seconds gives 25 hours and
                // "1d60m".
                convertedValue = (integerVersionTemp + "d" + (integerVersion * 60 + value) + "m");
            }
            else
            {
                convertedValue = (integerVersion + "h:" + value + "m");

            }
        }
        else
        {
            // Under an hour, e.g. 125 seconds gives "2m:5s" and starts the per-second countdown.
            convertedValue = (value + "m:" + (valueToConvert - value * 60) + "s");
            showTimer = true;
        }

        return convertedValue;
    }
}
