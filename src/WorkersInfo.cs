using UnityEngine;
using UnityEngine.UI;

public class WorkersInfo : MonoBehaviour
{
    public Workers workers;

    public Text workerQTY;

    void Update ()
    {
        // Refreshes every frame from the assigned Workers count.
        workerQTY.text = "" + workers.count + ""; // Counts text area as an Int for UI
	}
}
