using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is one for the whole program, as in Unity, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scenes and plays them as the start does: frames, held input and clicks.</summary>
public abstract class Play
{
    readonly StringWriter printed = new();

    protected Play()
    {
        Program.Register();
        Console.SetOut(printed);
    }

    protected string Printed => printed.ToString();

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.LoadAsked();
    }

    protected static void Wait(float seconds, params string[] held)
    {
        for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0; n--)
            Engine.Frame(held);
    }

    /// <summary>Holds the input for one frame, then lets go for one.</summary>
    protected static void Press(params string[] held)
    {
        Engine.Frame(held);
        Engine.Frame(Array.Empty<string>());
    }

    protected static void Click(string method) => Engine.Frame(Array.Empty<string>(), method);

    /// <summary>The active object of that name, or null when it is hidden or gone.</summary>
    protected static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    protected static string Text(string name) => Find(name).GetComponent<TMP_Text>().text;
}
