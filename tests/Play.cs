using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays a scene through the host and keeps what it printed; the scene's objects stay to be looked at.
/// </summary>
static class Play
{
    static StringWriter output;

    public static string Scene(string scene, string input)
    {
        output = new StringWriter();
        Program.Play(scene, new StringReader(input), output);
        return output.ToString();
    }

    /// <summary>
    /// Runs more frames of the scene holding the keys, and returns all that it printed.
    /// </summary>
    public static string Frames(int count, params KeyCode[] keys)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(keys, i == 0, null);
        }
        return output.ToString();
    }

    public static T Get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}
