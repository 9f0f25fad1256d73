// Stand-in for the TGSDK rewarded-video ad SDK: once initialized and preloaded an ad can be shown;
// it "plays" until the next frame, then the reward callback gets the scene id.
using System;
using UnityEngine;

namespace Together
{
    public static class TGSDK
    {
        public static Action<string> AdRewardSuccessCallback;

        static bool initialized;
        static bool preloaded;
        static string playing;

        public static void SetDebugModel(bool debug) { }

        public static void Initialize(string appId)
        {
            initialized = true;
        }

        public static void PreloadAd()
        {
            preloaded = initialized;
        }

        public static bool CouldShowAd(string sceneId)
        {
            return initialized && preloaded;
        }

        public static void ShowAd(string sceneId)
        {
            Debug.Log("TGSDK ad playing in " + sceneId);
            playing = sceneId;
            Engine.tick += Played;
        }

        static void Played()
        {
            Engine.tick -= Played;
            string sceneId = playing;
            if (AdRewardSuccessCallback != null) AdRewardSuccessCallback(sceneId);
        }
    }
}
