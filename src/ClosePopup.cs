/*
 * Hides the assigned menu object whenever closeMenu is invoked.
 */
using UnityEngine;

public class ClosePopup : MonoBehaviour
{

    public GameObject menu_2;

    public void closeMenu()
    {
        menu_2.SetActive(false);
    }
}
