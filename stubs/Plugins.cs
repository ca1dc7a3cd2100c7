// Stand-ins for the plug-ins the game calls: the ads component (GoogleMobileAdsDemoScript; no ads
// exist, each call prints what it would show or hide), Unity.Lang.Utils (opens a URL) and
// LoomManager.Loom (runs an action on the engine's next frame).
using System;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    void Awake() { DontDestroyOnLoad(gameObject); }

    public void hiedBanner() { print("ad: hide banner"); }
    public void showHiedBanner() { print("ad: show banner"); }
    public void showInter() { print("ad: show interstitial"); }
    public void RequestInter() { print("ad: request interstitial"); }
    public void buyDeleAD() { print("ad: ads removed"); }
}

namespace Unity.Lang
{
    public static class Utils
    {
        public static void isC4NOP(string url) { Application.OpenURL(url); }
    }
}

namespace LoomManager
{
    public static class Loom
    {
        public static void QueueOnMainThread(Action action) { Host.NextFrame(action); }
    }
}
