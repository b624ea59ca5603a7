/*
 * Stand-in for the ad service: no ads are shown here. What it answers (video ready, how a video
 * ends, offer wall diamonds, interstitial ready) is set by the example's `ads` command; by default
 * nothing is available.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public enum AdsVideoEndError { None, Skipped, Failed }

    public bool videoReady;
    public AdsVideoEndError videoEnd;
    public bool offerWallReady;
    public int offerWallDiamonds;
    public bool interstitialReady;
    public int interstitialsShown;
    readonly List<Action<bool>> availableCallbacks = new List<Action<bool>>();

    public void SetVideoReady(bool ready)
    {
        videoReady = ready;
        foreach (Action<bool> callback in availableCallbacks.ToArray())
            callback(ready);
    }

    public bool IsVideoAvailable()
    {
        return videoReady;
    }

    public bool ShowVideo(Action<AdsVideoEndError> onEnd)
    {
        if (!videoReady)
            return false;
        onEnd(videoEnd);
        return true;
    }

    public bool ShowInterstitial()
    {
        if (interstitialReady)
            interstitialsShown++;
        return interstitialReady;
    }

    public bool IsOfferWallAvailable()
    {
        return offerWallReady;
    }

    public bool ShowOfferWall(Action<int> onReward)
    {
        if (!offerWallReady)
            return false;
        onReward(offerWallDiamonds);
        return true;
    }

    public void RegisterAdsAvailableCallback(Action<bool> callback)
    {
        availableCallbacks.Add(callback);
    }

    public void UnRegisterAdsAvailableCallback(Action<bool> callback)
    {
        availableCallbacks.Remove(callback);
    }
}
