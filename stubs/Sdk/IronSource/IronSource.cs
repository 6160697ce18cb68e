// Stand-in for the IronSource (Supersonic) rewarded-video ads plug-in: an ad is always available once its video has loaded, 5 seconds of game time after Init, and a shown video is reported watched on a later frame.
using UnityEngine;

/// <summary>
/// The ads component the game adds to its "SupersonicEvents" object. Init loads a video, which
/// takes VideoLoadSeconds of game time, as the plug-in's first video does, and then reports that
/// an ad is available; ShowRewardedVideo reports the video started at once and watched (one
/// reward) on the next frame, through the SupersonicEvents component beside it.
/// </summary>
public class IronSource : MonoBehaviour
{
    /// <summary>Game seconds that loading a video takes after Init.</summary>
    private const float VideoLoadSeconds = 5f;

    /// <summary>
    /// Whether a rewarded video can be shown: always, once a video has loaded.
    /// </summary>
    public static bool canShowAd;

    private string userId;

    /// <summary>Game time at which the video being loaded is in, or -1 when none is loading.</summary>
    private float loadedAt = -1f;

    /// <summary>
    /// Starts the ads for this user and loads a video; availability is reported once it is in.
    /// </summary>
    public void Init(string userId)
    {
        this.userId = userId;
        loadedAt = Time.time + VideoLoadSeconds;
        Debug.Log("[IronSource] init for user " + userId + ", loading a rewarded video");
    }

    void Update()
    {
        if (loadedAt < 0f || Time.time < loadedAt)
        {
            return;
        }
        loadedAt = -1f;
        canShowAd = true;
        Debug.Log("[IronSource] rewarded video available");
        SupersonicEvents.Post("AD_AVAILABILITY_COMPLETE", true);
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
