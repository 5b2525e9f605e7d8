using System;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>Short ways to set up a scene's objects, as the editor would have saved them.</summary>
    static class Build
    {
        public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true, Vector3 position = default)
        {
            var g = new GameObject(name);
            if (tag != null) g.tag = tag;
            if (parent != null) g.transform.SetParent(parent.transform, false);
            g.transform.localPosition = position;
            g.SetActive(active);
            return g;
        }

        public static T Add<T>(this GameObject g, Action<T> init = null) where T : Component, new()
        {
            T c = g.AddComponent<T>();
            init?.Invoke(c);
            return c;
        }

        public static Text Label(string name, GameObject parent, string text = "", bool active = true) =>
            Obj(name, parent, active: active).Add<Text>(t => t.text = text);

        public static GUIText GuiText(string name, GameObject parent = null, bool active = true) => Obj(name, parent, active: active).Add<GUIText>();

        /// <summary>A prefab: an object kept under an inactive parent, so it gets no messages.</summary>
        public static GameObject Prefab(string name, string tag = null)
        {
            var holder = GameObject.Find("Prefabs") ?? Obj("Prefabs", active: false);
            return Obj(name, holder, tag);
        }

        /// <summary>A blank placeholder for a mesh with a material.</summary>
        public static GameObject Part(string name, GameObject parent, Color color, bool active = true)
        {
            var g = Obj(name, parent, active: active);
            g.Add<MeshFilter>();
            g.Add<MeshRenderer>(r => r.material = new Material(name) { color = color });
            return g;
        }
    }
}
