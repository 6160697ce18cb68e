// Stand-in for the IronSource (Supersonic) rewarded-video ads plug-in: an ad is always available and a shown video is reported watched on a later frame.
using UnityEngine;

/// <summary>
/// The ads component the game adds to its "SupersonicEvents" object. Init reports, on a later
/// frame, that an ad is available; ShowRewardedVideo reports the video started at once and
/// watched (one reward) on the next frame, through the SupersonicEvents component beside it.
/// </summary>
public class IronSource : MonoBehaviour
{
    /// <summary>
    /// Whether a rewarded video can be shown: always, once Init has run.
    /// </summary>
    public static bool canShowAd;

    private string userId;

    /// <summary>
    /// Starts the ads for this user; as the plug-in does once its video has loaded, reports the
    /// availability on a later frame.
    /// </summary>
    public void Init(string userId)
    {
        this.userId = userId;
        canShowAd = true;
        Debug.Log("[IronSource] init for user " + userId + ", rewarded video available");
        Events().PostNextFrame("AD_AVAILABILITY_COMPLETE", true);
    }

    /// <summary>
    /// Plays a rewarded video: "started" now, "watched" with a one-reward placement on a later
    /// frame.
    /// </summary>
    public void ShowRewardedVideo()
    {
        if (!canShowAd)
        {
            Debug.Log("[IronSource] no rewarded video available");
            return;
        }
        Debug.Log("[IronSource] showing rewarded video for user " + userId);
        SupersonicEvents.Post("AD_PLAY_BEGIN", null);
        Events().PostNextFrame("AD_PLAY_COMPLETE", new SupersonicPlacement("DefaultRewardedVideo", "Energy", 1));
    }

    /// <summary>The event receiver beside this component (added when the game has not).</summary>
    private SupersonicEvents Events()
    {
        SupersonicEvents events = GetComponent<SupersonicEvents>();
        if (events == null)
        {
            events = gameObject.AddComponent<SupersonicEvents>();
        }
        return events;
    }
}
