using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays a fresh game: its body runs in a load context of its own, so the
/// game's and the engine's statics start anew, with its own data folder.</summary>
public static class Play
{
    public static readonly string Level = Path.Combine(AppContext.BaseDirectory, "level");

    class Fresh : AssemblyLoadContext
    {
        protected override Assembly Load(AssemblyName name)
        {
            string file = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
            return new[] { "Game", "Stubs", "Game.Tests" }.Contains(name.Name) ? LoadFromAssemblyPath(file) : null;
        }
    }

    /// <summary>Runs a body that captures nothing, in a fresh game.</summary>
    public static void Run(Action body) { Run(body, null); }

    /// <summary>Runs a body that captures nothing with one argument (a theory's value).</summary>
    public static void Run<T>(Action<T> body, T arg) { Run(body, new object[] { arg }); }

    static void Run(Delegate body, object[] args)
    {
        var context = new Fresh();
        Assembly tests = context.LoadFromAssemblyName(typeof(Play).Assembly.GetName());
        var method = (MethodInfo)tests.ManifestModule.ResolveMethod(body.Method.MetadataToken);
        string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_DATA", data);
        Environment.SetEnvironmentVariable("GAME_RESOURCES", Level);
        Environment.SetEnvironmentVariable("GAME_OFFLINE", null);
        System.Globalization.CultureInfo.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
        try { method.Invoke(method.IsStatic ? null : Activator.CreateInstance(method.DeclaringType, true), args); }
        catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        finally { try { Directory.Delete(data, true); } catch (IOException) { } }
    }

    /// <summary>Starts the game as the player does (nothing reaches the network) and runs a
    /// second of frames.</summary>
    public static void Start()
    {
        GameManager.MoreGameURL = "http://127.0.0.1:9/";
        GameManager.updataURL = "http://127.0.0.1:9/";
        new GameObject("gameStart").AddComponent<gameStart>();
        Host.Wait(1f);
    }

    public static void Click(string path) { Assert.True(Host.Click(path), "no active object at " + path); }

    public static bool Shown(string path) { return GameObject.Find(path) != null; }

    public static string Text(string path) { return GameObject.Find(path).GetComponent<UnityEngine.UI.Text>().text; }

    public static bool Printed(string line) { return Host.Lines.Contains(line); }
}
