using UnityEngine;

public class Popup : MonoBehaviour
{

	public GameObject menu_1; // Assigns the menu object we create in Unity

    /// <summary>
    /// Shows menu_1, and calling it while the menu is already visible changes nothing.
    /// </summary>
    public void showMenu()
    {
        menu_1.SetActive(true); // Makes menu visible
    }
}
