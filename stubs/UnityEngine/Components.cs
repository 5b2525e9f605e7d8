// Stand-in for the Unity engine's data components and assets (audio, physics, rendering, GUI, UI,
// event system, analytics, social platform). They hold their data; nothing is drawn or simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object { public float length; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Playing never stops by itself here; in Unity isPlaying turns false when a non-looping
        /// clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class AudioListener { public static bool pause; }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; t; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody rb) return rb;
                return null;
            }
        }
    }

    public class BoxCollider : Collider { }
    public class CapsuleCollider : Collider { public float radius = 0.5f; }

    /// <summary>
    /// Only the three rotation flags exist here; Unity's enum also has position flags and combined
    /// values.
    /// </summary>
    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64 }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public float drag;
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
    }

    public class Texture : Object { public int width = 1, height = 1; }
    public class Texture2D : Texture { }
    public class Cubemap : Texture { }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Material(string name = "Material") { this.name = name; }
        public Material(Material source) { name = source.name; foreach (var c in source.colors) colors[c.Key] = c.Value; }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public void SetColor(string property, Color value) => colors[property] = value;
        public Color GetColor(string property) => colors.TryGetValue(property, out var c) ? c : Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        bool own;
        /// <summary>Read, it is this renderer's own copy of the material, as in the engine.</summary>
        public Material material
        {
            get
            {
                if (!own && sharedMaterial) { sharedMaterial = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" }; own = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; own = false; }
        }
    }

    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { public Color color = Color.white; }
    public class Mesh : Object { }
    public class MeshFilter : Component { public Mesh mesh = new Mesh(); }

    public class GUIText : Behaviour { public string text = ""; public int fontSize = 16; public Color color = Color.white; }
    public class GUITexture : Behaviour { public Texture texture; public Color color = Color.white; }
    public class TextMesh : Component { public string text = ""; public Color color = Color.white; }

    public class Animator : Behaviour
    {
        public string state { get; private set; }
        public void Play(string stateName) => state = stateName;
    }

    public class Animation : Behaviour
    {
        public string clip { get; private set; }
        /// <summary>
        /// Once a clip is crossfaded this stays true; in Unity it turns false when a non-looping
        /// clip ends.
        /// </summary>
        public bool isPlaying => clip != null;
        public void CrossFade(string animation) => clip = animation;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour { public Color color = Color.white; }
    public class Text : Graphic { public string text = ""; public int fontSize = 14; }
    public class Image : Graphic { }
    /// <summary>
    /// Any value is kept as set; Unity clamps a slider's value between its minValue and maxValue.
    /// </summary>
    public class Slider : MonoBehaviour { public float value; }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        /// <summary>
        /// Never null here; in Unity current is null while no EventSystem is enabled.
        /// </summary>
        public static EventSystem current { get; set; } = new EventSystem();
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}

namespace UnityEngine.Analytics
{
    /// <summary>Each event is a line on the console.</summary>
    public static class Analytics
    {
        /// <summary>
        /// Returns nothing and only logs; Unity's CustomEvent returns an AnalyticsResult.
        /// </summary>
        public static void CustomEvent(string customEventName) => Debug.Log("Analytics event: " + customEventName);
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IScore
    {
        string leaderboardID { get; }
        long value { get; }
        string userID { get; }
    }

    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
        string userName { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
        void LoadScores(string leaderboardID, Action<IScore[]> callback);
    }

    /// <summary>The engine's own platform while no other is active: nobody is signed in.</summary>
    class Local : ISocialPlatform, ILocalUser
    {
        public ILocalUser localUser => this;
        public void Authenticate(Action<bool> callback) => callback(false);
        public bool authenticated => false;
        public string userName => null;
        public void ShowAchievementsUI() { }
        public void ShowLeaderboardUI() { }
        public void LoadScores(string leaderboardID, Action<IScore[]> callback) => callback(new IScore[0]);
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        static ISocialPlatform active;
        public static ISocialPlatform Active { get => active ?? (active = new Local()); set => active = value; }
        public static ILocalUser localUser => Active.localUser;
        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
        public static void LoadScores(string leaderboardID, Action<IScore[]> callback) => Active.LoadScores(leaderboardID, callback);
    }
}
