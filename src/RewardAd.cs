/*
 * Initializes the ads service on wake. ShowAd plays an ad for a placement only if it is ready, and
 * freezes game time until the ad ends. A finished view adds a tenth of the current gems to the
 * linked Click; skipped or failed views only log.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class RewardAd : MonoBehaviour
{
    public Click click;

    [SerializeField] string gameID = "YOUR_UNITY_ADS_GAME_ID";

    // Use this for initialization
    void Awake ()
    {
        Advertisement.Initialize (gameID, true);
    }

    public void ShowAd (string zone = "")
    {
        // An empty zone is passed on as null for both the readiness check and Show.
        if (string.Equals (zone, ""))
        {
            zone = null;
        }

        ShowOptions options = new ShowOptions ();
        options.resultCallback = AdCallbackhandler;


        if (Advertisement.IsReady (zone))
        {
            Advertisement.Show (zone, options);
            StartCoroutine (WaitForAd ());
        }
    }

    void AdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
            Debug.Log ("Ad Finished.Reward");
            // E.g. 1,234 gems become Round(1,234 + 123.4) = 1,357.
            click.gems = Mathf.Round(click.gems + (click.gems/10));
            break;

            case ShowResult.Skipped:
            Debug.Log ("Ad Skipped.");
            break;

            case ShowResult.Failed:
            Debug.Log ("Ad Failed.");
            break;
        }
    }
    

    IEnumerator WaitForAd()
    {
        // The previous scale is kept so it is restored afterwards rather than forced to a fixed
        // value.
        float currentTimeScale = Time.timeScale;
        Time.timeScale = 0f;

        // Waits one frame before the first isShowing check.
        yield return null;

        while (Advertisement.isShowing)
        {
            yield return null;
        }
        Time.timeScale = currentTimeScale;
    }
}
