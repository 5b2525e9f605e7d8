// Stand-in for the Android side of the game: each Java class the scripts name, bound to its stand-in.
using System;
using System.Collections.Generic;

namespace Android
{
    public static class Bridge
    {
        static readonly Dictionary<string, Type> classes = new Dictionary<string, Type>
        {
            ["com.unity3d.player.UnityPlayer"] = typeof(UnityPlayer),
            ["com.dorvotia.channelSDK.Android.ChannelControl"] = typeof(ChannelControl),
            ["com.dorvotia.channelAds.ChannelAdsClient"] = typeof(ChannelAdsClient),
        };

        public static Type Bind(string className) =>
            classes.TryGetValue(className, out var type) ? type : throw new TypeLoadException("java.lang.ClassNotFoundException: " + className);
    }

    /// <summary>Stand-in for the Unity player's Java class: it holds the current activity.</summary>
    public class UnityPlayer
    {
        public static object currentActivity { get; } = new object();
    }
}
