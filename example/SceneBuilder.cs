using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// The host's part of a scene load, shared by the example and the tests: a script's GameObject
/// is built inactive and each public reference that the scene would hold gets a new object of
/// its type. The caller fills lists and arrays, adds children and activates it.
/// </summary>
public static class SceneBuilder
{
    public static T Build<T>() where T : MonoBehaviour
    {
        GameObject root = new GameObject(typeof(T).Name);
        root.SetActive(false);
        T script = root.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(script) == null) field.SetValue(script, Make(field.FieldType, field.Name));
        }
        return script;
    }

    public static T Make<T>(string name) => (T)Make(typeof(T), name);

    public static List<T> Many<T>(string name, int count) => Enumerable.Range(1, count).Select(i => Make<T>(name + " " + i)).ToList();

    /// <summary>
    /// A component comes on a GameObject of its own, a button with its Image; lists and arrays
    /// come empty, as Unity's serializer leaves them.
    /// </summary>
    static object Make(Type type, string name)
    {
        if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
        if (type == typeof(GameObject)) return new GameObject(name);
        if (type == typeof(Transform)) return new GameObject(name).transform;
        if (typeof(Component).IsAssignableFrom(type))
        {
            GameObject holder = new GameObject(name);
            if (type == typeof(Button)) holder.AddComponent<Image>();
            return holder.AddComponent(type);
        }
        UnityEngine.Object asset = null;
        if (type == typeof(Material)) asset = new Material(Shader.Find("Standard"));
        if (type == typeof(AnimationClip)) asset = new AnimationClip { length = 1f };
        if (type == typeof(Sprite)) asset = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
        if (type == typeof(Texture) || type == typeof(Texture2D)) asset = new Texture2D(1, 1);
        if (type == typeof(AudioClip)) asset = new AudioClip();
        if (type == typeof(VideoClip)) asset = new VideoClip { length = 10 };
        if (asset != null) asset.name = name;
        return asset;
    }
}
