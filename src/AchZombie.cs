/*
 * Every frame while the local user is signed in, reports full progress on one achievement once the
 * linked Workers count reaches ten.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class AchZombie : MonoBehaviour
{
	public Workers workers;

    // Update is called once per frame
    void Update ()
    {
        if (Social.localUser.authenticated && workers.count >= 10)
        {
            // Unlock the achievement.
            Social.ReportProgress(GPSids.achievement_braaaains, 100.0f, (bool success) => {
                if (success) {Debug.Log("Achievement Z");}
                else {Debug.Log("Error");}
            });
        }
    }
}
