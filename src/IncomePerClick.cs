/*
 * Shows the linked Click gems-per-click value as text with a unit suffix. The Russian or English
 * label is chosen once at start from the system language. Every frame, the later checks overwrite
 * the text from earlier ones, so the largest unit that matches wins.
 */
using UnityEngine;
using UnityEngine.UI;

public class IncomePerClick : MonoBehaviour
{
        public Click click; // Give it our Click Script

        float temp;

		public Text perClick;

        private string textLoc; // "Gems/Click" in different languages.

        void Start()
        {
            if (Application.systemLanguage == SystemLanguage.Russian)
            {
                textLoc = " камней/клик";
            }
            else
            {
                textLoc = " gems/click";
            }
        }

		// Update is called once per frame
		void Update () 
		{
        if (click.gemsPerClick < 1000000)
        {
            perClick.text = "" + click.gemsPerClick + textLoc;
        }

        if (click.gemsPerClick >= 1000000)
        {
            // E.g. 2,345,678 becomes 2.345678, times 1000 is 2345.678, which rounds to 2346 and
            // divides back to 2.346M.
            temp = Mathf.Round(click.gemsPerClick / 1000000 * 1000) / 1000;
            perClick.text = "" + temp + "M" + textLoc;
        }

        if (click.gemsPerClick >= 1000000000)
        {
            temp = Mathf.Round(click.gemsPerClick / 1000000000 * 10000) / 10000;
            perClick.text = "" + temp + "B" + textLoc;
        }

        if (click.gemsPerClick >= 1000000000000)
        {
            temp = Mathf.Round(click.gemsPerClick / 1000000000000 * 10000) / 10000;
            perClick.text = "" + temp + "T" + textLoc;

            // From one quadrillion the scaled T form is replaced by the raw float.
            if (click.gemsPerClick >= 1000000000000000)
            {
                perClick.text = "" + click.gemsPerClick + textLoc;
            }
        }

        }
}
