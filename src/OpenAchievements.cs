/*
 * Opens the achievements screen on click, but only when signed in.
 */
using UnityEngine;

public class OpenAchievements : MonoBehaviour {

	public void OnCLick()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
    }
}
