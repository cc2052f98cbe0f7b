using UnityEngine;
using UnityEngine.UI;

// Script for the upgrade buttons

public class Upgrades : MonoBehaviour
{
    // Give game logic our Click Script
    public Click click;

    public Text itemInfo; // itemInfo = Region of text in Upgrade Button

    // We're declaring all the variables we'll need

    public float cost; // Price of Upgrade

    /// <summary>
    /// SaveGame stores only count and rebuilds cost from it, so the two must change together.
    /// </summary>
    public int count = 0; // How many of those Upgrades we already bought.

    public int clickPower; // The power of Upgrade.

    public string itemName; // The name of the upgrade.
    public string itemNameRU;
	
	// Update is called once per frame
	
	void Update ()
    {
        // The language is checked every frame, and the label is rebuilt each time.
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            itemInfo.text = itemNameRU + "\nЦена: " + cost + "\n" + clickPower + " Камней/клик"; // itemInfo gets the info, set up as "itemName", "\n", " $ ", "cost", "\n", "2x Power"
        }
        else
        itemInfo.text = itemName + "\nCost: " + cost + "\n" + clickPower + " Gems/Click"; // itemInfo gets the info, set up as "itemName", "\n", " $ ", "cost", "\n", "2x Power"
    }

    // This method will be called when we click the upgrade button
    public void Upgrade()
    {
        // An exact balance is enough to buy. Otherwise nothing changes.
        if (click.gems >= cost)
        {
            click.gems = click.gems - cost; // This lets us subtract gems from our existing gems in click

            count = count + 1; // This lets us increase the count of upgrades

            // Click power grows by adding clickPower, not by multiplying.
            click.gemsPerClick = click.gemsPerClick + clickPower; // This will increase our GPC until you upgrade it again

            // For example, 100 becomes 115, then 132.25, which rounds to 132. SaveGame repeats
            // this step when it loads.
            cost = Mathf.Round(cost * 1.15f); // This increases our cost to 15% rounded to the nearest whole number for the next purchase
        }


        else
        {
        	return; // Not enough money!
        }
    }
}
