/*
 * Shows the Unity Ads placement "rewardedVideo" or "video" only when Advertisement.IsReady reports
 * an ad is ready; otherwise the call does nothing. Start stores this component in the static
 * Instance so other scripts can reach it. Both show methods pass their result to HandleAdResult,
 * which writes one debug message for each outcome.
 */
using UnityEngine;
using UnityEngine.Advertisements;



public class PlayAd : MonoBehaviour {

    public static PlayAd Instance;
     void Start()
    {
        Instance = this;
    }
    public void ShowRewardAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo", new ShowOptions()
            {
                resultCallback = HandleAdResult
            });
        }
    }

    public void ShowAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show("video", new ShowOptions()
            {

                resultCallback = HandleAdResult
            });

        }
    }
 
    void HandleAdResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("player rewarded with 10 coins");
                break;

            case ShowResult.Skipped:
                Debug.Log("Player did not watch fully the ad");
                break;

            case ShowResult.Failed:
                Debug.Log("Player Failed to launch the ad ?internet?");
                break;


        }
    }


}
