// Stand-in for the Unity engine: the members this project calls. AddComponent also fills each [SerializeField]
// field, as a prefab would, with a component on an object named after the field.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Debug {
    public static void Log(object message) { Console.WriteLine(message); }
    public static void LogErrorFormat(string format, params object[] args) { Console.WriteLine("Error: " + format, args); }
}

public class SerializeField : Attribute { }

public class Object {
    private static readonly List<Object> _all = new List<Object>();
    public string name;

    public Object() { _all.Add(this); }

    /// <summary>
    /// Returns every object created so far, in creation order, inactive ones included; Unity's
    /// version leaves out inactive objects by default and promises no order.
    /// </summary>
    public static T[] FindObjectsOfType<T>() { return _all.OfType<T>().ToArray(); }
}

public class Sprite : Object { }

public struct Color {
    public float r, g, b;
    public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
}

public class GameObject : Object {
    public bool activeSelf = true;

    public GameObject(string name) { this.name = name; }

    public void SetActive(bool value) { activeSelf = value; }

    public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

    private Component AddComponent(Type type) {
        var component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.IsDefined(typeof(SerializeField))))
            field.SetValue(component, new GameObject(field.Name).AddComponent(field.FieldType));
        return component;
    }
}

public class Component : Object {
    public GameObject gameObject;
}

public class MonoBehaviour : Component { }
