/*
 * Once at start, sets the assigned Text to textRU on a Russian system language and to textEN
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class Localization : MonoBehaviour
{
    public Text locale; // The button

	public string textRU;
	public string textEN;


    // Use this for initialization
    void Start()
    {
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            locale.text = textRU;
        }
        else
        {
            locale.text = textEN;
        }
    }
}
