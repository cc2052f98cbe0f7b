/*
 * Every frame while the local user is signed in, reads the linked Workers count and reports full
 * progress on one achievement at 7 workers and another at 100. The checks are independent, so from
 * 100 both are reported.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class AchSW : MonoBehaviour
{
    public Workers workers;

	// Update is called once per frame
	void Update ()
    {
        if (Social.localUser.authenticated && workers.count >= 7)
        {
            // Unlock the achievement.
            Social.ReportProgress(GPSids.achievement_snow_white, 100.0f, (bool success) => {
                if (success) {Debug.Log("Achievement Snow White");}
                else {Debug.Log("Error");}
            });
        }
        if (Social.localUser.authenticated && workers.count >= 100)
        {
            // Unlock the achievement.
            Social.ReportProgress(GPSids.achievement_gnome_king, 100.0f, (bool success) => {
                if (success) {Debug.Log("Achievement Gnome King");}
                else {Debug.Log("Error");}
            });
        }
    }
}
