using UnityEngine;
using UnityEngine.Advertisements;

public class ExitGame : MonoBehaviour
{

    public GameObject menu; // Assigns the menu object we create in Unity

    public void OnClick()
    {
        // The menu is shown either way, and an ad plays first only when one is ready.
        if (Advertisement.IsReady())
        {
        Advertisement.Show();
		menu.SetActive(true); // Makes menu visible
        }
        else
        {
        menu.SetActive(true);
        }
    }

    public void ExitOnClick()
    {
    	// Application.Quit has no effect in the editor, so only the log appears there.
    	Application.Quit();
    	Debug.Log("Game Quit");
    }
}
