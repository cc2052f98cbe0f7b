using UnityEngine;
using UnityEngine.UI;

public class Click : MonoBehaviour
{
 
    public Text gemDisplay;

    public float gems;
    
    private float tempGems;

    public float gemsPerClick = 1; // gems gained
	
	// Update is called once per frame
	
	void Update ()
    {
        // These branches run in order, so a later branch overwrites the text written by an earlier
        // one.
        if (gems < 1000000)
        {
            gemDisplay.text = "" + gems; // 0,1,2,3,4,.... < 1,000,000
        }

        if (gems >= 1000000)
        {
            // Keeps three decimals, so 1,234,567 becomes 1234.567, rounds to 1235, and shows as
            // 1.235M.
            tempGems = Mathf.Round(gems / 1000000 * 1000) / 1000;
            gemDisplay.text = "" + tempGems + "M"; // 1M, 1.5M, 2M ... < 1 Billion
        }

        if (gems >= 1000000000)
        {
            tempGems = Mathf.Round(gems / 1000000000 * 10000) / 10000;
            gemDisplay.text = "" + tempGems + "B"; // 1B, 1.25B, 1.5B ... < 1 Trillion
        }

        if (gems >= 1000000000000)
        {
            tempGems = Mathf.Round(gems / 1000000000000 * 10000) / 10000;
            gemDisplay.text = "" + tempGems + "T"; // 1T, 1.25T, 1.5T ... < 1 Quad
        }

        // Above 100 trillion the raw float is shown in place of the T form.
        if (gems > 100000000000000) // 100 Trillion
        {
            gemDisplay.text = "" + gems; // 100 Trillion, 200 Trillion, 300 Trillion ...
        }
    }


    // Will be called when clicked
    public void onClick()
    {
        gems += gemsPerClick;
    }
}
