/*
 * Every frame while the local user is signed in, checks the linked Upgrades purchase count and
 * reports full progress on one achievement at 1 purchase and another at 25.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;


public class AchAnti : MonoBehaviour
{
    public Upgrades upgrades;

	// Update is called once per frame
	void Update ()
    {
        if (Social.localUser.authenticated && upgrades.count >= 1)
        {
             // Unlock the achievement.
            Social.ReportProgress(GPSids.achievement_antiwhat, 100.0f, (bool success) => {
                if (success) {Debug.Log("Achievement Anti1");}
                else {Debug.Log("Error");}
            });
        }
        // This check is separate from the first, so from 25 purchases both achievements are
        // reported every frame.
        if (Social.localUser.authenticated && upgrades.count >= 25)
        {
             // Unlock the achievement.
            Social.ReportProgress(GPSids.achievement_aaaaaaaaanti, 100.0f, (bool success) => {
                if (success) {Debug.Log("Achievement Anti2");}
                else {Debug.Log("Error");}
            });
        }
    }
}
