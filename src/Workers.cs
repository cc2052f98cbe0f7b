using UnityEngine;
using UnityEngine.UI;

// Script for the worker buttons

public class Workers : MonoBehaviour
{
    public Text workerInfo; // worker info = Region of text in worker Button

    // Give game logic our Click Script
    public Click click;

    // We're declaring all the variables we'll need

    public float cost; // Price of Upgrade

    /// <summary>
    /// IncomePerSec adds count × tickValue for each worker every second.
    /// </summary>
    public int tickValue; // The Gems earn per one worker.

    /// <summary>
    /// SaveGame stores only count and rebuilds cost from it on load, so both must advance together.
    /// </summary>
    public int count = 0; // How many of those Upgrades we already bought.

    public string workerName; // The name of the worker.
    public string workerNameRU;

    // Update is called once per frame
    void Update ()
    {
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            workerInfo.text = workerNameRU + "\nЦена: " + cost + "\nКамней/сек: " + tickValue; // itemInfo gets the info, set up as "itemName", "\n", " $ ", "cost", "\n", "2x Power";
        }
        else
        {
            workerInfo.text = workerName + "\nCost: " + cost + "\nPer Sec: " + tickValue; // workerInfo gets the info, set up as "itemName", "\n", " $ ", "cost", "\n", "2x Power"
        }
    }

    // This method will be called when we click the upgrade button
    public void Upgrade()
    {
        // An exact balance is enough to buy. Otherwise nothing changes.
        if (click.gems >= cost)
        {
            click.gems = click.gems - cost; // This lets us subtract gems from our existing gems in click

            count = count + 1; // This lets us increase the count of upgrades

            // For example, 50 becomes 57.5, which rounds to 58. SaveGame repeats this step count
            // times on load.
            cost = Mathf.Round(cost * 1.15f); // This increases our cost to 15% rounded to the nearest whole number for the next purchase

        }


        else
        {
        	return; // Not enough money!
        }
    }
}
