/*
 * Every frame while the local user is signed in, reports full progress on one achievement once the
 * linked Click gem total reaches one billion and on another at one trillion. Past a trillion, both
 * are reported each frame.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class AchMoney : MonoBehaviour {
    public Click click;
	
	// Update is called once per frame
	void Update () {
		if (Social.localUser.authenticated && click.gems >= 1000000000)
        {
             // Unlock the achievement.
            Social.ReportProgress(GPSids.achievement_billionaire, 100.0f, (bool success) => {
                if (success) {Debug.Log("Achievement Bill");}
                else {Debug.Log("Error");}
            });
        }
        if (Social.localUser.authenticated && click.gems >= 1000000000000)
        {
            // Unlock the achievement.
            Social.ReportProgress(GPSids.achievement_trillionaire, 100.0f, (bool success) => {
                if (success) {Debug.Log("Achievement Trill");}
                else {Debug.Log("Error");}
            });
        }
	}
}
