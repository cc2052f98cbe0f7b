using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IncomePerSec : MonoBehaviour
{
    public Text gpsDisplay; // Gets the Text area from Text object in Unity

    public Click click; // Gets the Click script to store the variables

    public Workers[] workers; // Array

    private string textLoc; // "Gems/Sec" in different languages.

    void Start()
    {
        // The first tick runs right away, so income is added once before the first one-second
        // wait.
        StartCoroutine(AutoTick());

        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            textLoc = " камней/сек";
        }

        else
        {
            textLoc = " gems/sec";
        }
    }

    // Update is called once per frame
    void Update()
    {
        gpsDisplay.text = GetGemsPerSec() + textLoc; // Puts GPS in the text field UI
    }

    // Returns how many gems per second we are making.
    public int GetGemsPerSec()
    {
        // The sum is an int built from int count and tickValue.
        int gps = 0; // Declare a local variable and set it to 0.

        foreach (Workers worker in workers)
        {
            // For example, 3 workers at 5 plus 2 workers at 10 give 35 gems per second.
            gps = gps + (worker.count * worker.tickValue); // Count = Workers quantity. tickValue = Gems earn per one worker. So summarize (quantity*gems) of each worker
        }
    return gps;
    }

    public void AutoGemsPerSec()
    { 
       click.gems = click.gems + GetGemsPerSec(); // Add all gems to the original amount of gems.
    }

    IEnumerator AutoTick()
    {

        // This loops until the object is destroyed or deactivated.
        while (true)
        {
            AutoGemsPerSec();

            // WaitForSeconds follows Time.timeScale, so a time scale of 0 stops passive income.
            yield return new WaitForSeconds(1.0f);
        }
    }

}
