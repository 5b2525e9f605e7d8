/*
 * Holds the Java class and interface names used by the Android bridges, and a Log helper that
 * prefixes every message with a fixed tag.
 */
using UnityEngine;
namespace ELTAVEL.ChannelAds
{
    public class Utils
    {
        /// <summary>
        /// These strings match the literals the client constructors use, so a rename on the Java
        /// side must change both places.
        /// </summary>
        public const string UnityActivityClassName = "com.unity3d.player.UnityPlayer";
        public const string ChannelClassName = "com.dorvotia.channelSDK.Android.ChannelControl";
        public const string ChannelListenerName = "com.dorvotia.channelSDK.Common.IChannelControlListener";
        public const string ChannelAdsListenerName = "com.dorvotia.channelAds.IChannelAdsListener";
        public const string ChannelAdsClassName = "com.dorvotia.channelAds.ChannelAdsClient";

        public static void CheckInitialization()
        {
        }

        public static void Log(string _str)
        {
            UnityEngine.Debug.Log("Unity_TEST—Channer:" + _str);
        }

    }
}
