using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays a scene through the host and keeps what it printed; the scene's objects stay to be looked at.
/// </summary>
static class Play
{
    public static string Scene(string scene, string input)
    {
        StringWriter output = new StringWriter();
        Program.Play(scene, new StringReader(input), output);
        return output.ToString();
    }

    public static T Get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}
