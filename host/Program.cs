/*
 * Drives the game from a text script: engine events go to the given writer, the scene builders are
 * registered, and the first scene is opened. Each later line then either runs frames with held
 * keys and a pointer target, or prints an object's state. Describe and Value build that state text
 * by reflection over each component's public fields and properties.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: builds a scene and plays it with the keys read from the input, doing the engine's part.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // With no argument, play starts at the Intro scene and reads the script from standard
        // input.
        Play(args.Length > 0 ? args[0] : "Intro", Console.In, Console.Out);
    }

    /// <summary>
    /// Runs the input's lines on the scene: "N [KEY...] [@NAME]" runs N frames, "? NAME" describes an object.
    /// </summary>
    public static void Play(string scene, TextReader input, TextWriter output)
    {
        Engine.Out = output;
        // Builders must be registered before Open, which looks the scene up by name; an unknown
        // name builds nothing.
        Scenes.Register();
        Engine.Open(scene);
        string line;
        while (!Engine.quit && (line = input.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            if (line.StartsWith("?"))
            {
                output.WriteLine(Describe(line.Substring(1).Trim()));
                continue;
            }
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // For "30 Space @Play" the pointer is Play and keys is [Space]; if several @ words
            // appear the last one wins, and with none the pointer is null.
            string pointer = words.Skip(1).Where(w => w.StartsWith("@")).Select(w => w.Substring(1)).LastOrDefault();
            KeyCode[] keys = words.Skip(1).Where(w => !w.StartsWith("@")).Select(Enum.Parse<KeyCode>).ToArray();
            // Keys count as pressed only on the first of the N frames and as held on all of them;
            // words[0] must parse as an int, and a quit during the run stops the remaining frames.
            for (int i = 0; i < int.Parse(words[0]) && !Engine.quit; i++)
            {
                Engine.Frame(keys, i == 0, pointer);
            }
        }
    }

    /// <summary>
    /// An object's position, whether it is active, and the plain values of its components.
    /// </summary>
    static string Describe(string name)
    {
        // Searches every scene object, inactive ones included, unlike the pointer lookup through
        // GameObject.Find.
        GameObject go = Engine.Objects.FirstOrDefault(o => o.name == name);
        if (go == null)
        {
            return "? " + name + ": missing";
        }
        string text = "? " + name + ": position " + go.transform.position + (go.activeInHierarchy ? ", active" : ", inactive");
        foreach (Component component in go.GetComponents<Component>())
        {
            text += "\n  " + component.GetType().Name + ":";
            Type type = component.GetType();
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                text += Value(field.Name, field.GetValue(component));
            }
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Skips gameObject, transform and name, which are declared on the base classes.
                if (property.DeclaringType != typeof(Component) && property.DeclaringType != typeof(UnityEngine.Object))
                {
                    text += Value(property.Name, property.GetValue(component));
                }
            }
        }
        return text;
    }

    static string Value(string name, object value)
    {
        if (value is Material material)
        {
            return " " + name + ".color=" + material.color;
        }
        // A null value fails every type test and prints nothing; other references, such as a
        // Transform or a GameObject, are left out too.
        bool plain = value is string || value is Enum || value is Vector2 || value is Vector3 || value is Color || (value != null && value.GetType().IsPrimitive);
        return plain ? " " + name + "=" + Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) : "";
    }
}
