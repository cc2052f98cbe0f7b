using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

public class GPlayScript : MonoBehaviour {

    /// <summary>
    /// Activate must run before Authenticate so that Social calls go to Google Play Games. The
    /// achievement scripts wait for localUser.authenticated.
    /// </summary>
    void Start()
    {
        // Activate the Google Play Games platform
        PlayGamesPlatform.Activate();



        // Authenticate and register a ProcessAuthentication callback
        // This call needs to be made before we can proceed to other calls in the Social API
        Social.localUser.Authenticate((bool success) => {
            if(success) {
             	Debug.Log("You've successfully logged in");
             } 
            else {
				// Login failed for some reason
				Debug.Log("Login failed for some reason");
            }
        });
    }
}
