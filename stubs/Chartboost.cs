// Stand-in for the Chartboost ad SDK (ChartboostSDK): no ad network here. An interstitial is
// "cached" per location, and showing one logs it and uses it up.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK {
    public enum CBLocation { Static }

    public static class Chartboost {
        static HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }

        public static void showInterstitial(CBLocation location) {
            Debug.Log("Chartboost interstitial shown at " + location);
            cached.Remove(location);
        }

        public static void cacheInterstitial(CBLocation location) { cached.Add(location); }
    }
}
