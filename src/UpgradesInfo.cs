using UnityEngine;
using UnityEngine.UI;

public class UpgradesInfo : MonoBehaviour
{
    public Upgrades upgrades;

    public Text itemQTY;

    // Update is called once per frame
    void Update()
    {
        // Refreshes every frame from the assigned Upgrades count.
        itemQTY.text = "" + upgrades.count + ""; // Counts text area as an Int for UI
    }
}
