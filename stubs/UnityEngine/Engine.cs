// Stand-in for the Unity engine's player loop and statics (Time, Input, KeyCode, Application, Resources, Debug, Random); Engine.Step is the host's frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
  /// <summary>
  /// What the engine does each frame; the host calls Step.
  /// </summary>
  public static class Engine {
    internal static readonly List<GameObject> scene = new List<GameObject>();
    internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour target, string method, float due)>();

    /// <summary>
    /// Advances the clock, starts what has not started, updates each enabled behaviour on an
    /// active object, fires due Invokes and clears the frame's key edges.
    /// </summary>
    public static void Step(float deltaTime = 1f / 60) {
      Time.deltaTime = deltaTime;
      Time.time += deltaTime;
      Behaviour[] live = scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<Behaviour>().ToArray();
      foreach (Behaviour b in live.Where(b => !b.started)) {
        if (Live(b)) {
          b.started = true;
          Call(b, "Start");
        }
      }
      foreach (Behaviour b in live) {
        if (Live(b) && b.started) {
          Call(b, "Update");
        }
      }
      foreach (var i in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToArray()) {
        if (invokes.Remove(i) && i.target) {
          Call(i.target, i.method);
        }
      }
      Input.EndFrame();
    }

    private static bool Live(Behaviour b) {
      return b && b.enabled && b.gameObject.activeInHierarchy;
    }

    /// <summary>
    /// Calls a message such as Awake or Update by name, private ones too, if the script has it.
    /// </summary>
    internal static void Call(Component c, string method) {
      for (Type t = c.GetType(); t != null; t = t.BaseType) {
        MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
        if (m != null) {
          m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
          return;
        }
      }
    }
  }

  public static class Time {
    public static float time { get; internal set; }
    public static float deltaTime { get; internal set; }
  }

  public enum KeyCode { Space, Q, W, E, R, UpArrow, DownArrow, RightArrow, LeftArrow }

  /// <summary>
  /// The host presses and releases keys; each edge holds for the next frame only.
  /// </summary>
  public static class Input {
    private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

    public static bool anyKeyDown {
      get { return down.Count > 0; }
    }

    public static bool GetKeyDown(KeyCode key) {
      return down.Contains(key);
    }

    public static bool GetKeyUp(KeyCode key) {
      return up.Contains(key);
    }

    public static void Press(KeyCode key) {
      down.Add(key);
    }

    public static void Release(KeyCode key) {
      up.Add(key);
    }

    internal static void EndFrame() {
      down.Clear();
      up.Clear();
    }
  }

  public static class Application {
    public static string loadedLevelName { get; private set; } = "";

    /// <summary>
    /// Set by Quit; the host reads it and stops.
    /// </summary>
    public static bool quitRequested;

    /// <summary>
    /// Destroys the scene's objects and names the level; the host then builds the new scene.
    /// </summary>
    public static void LoadLevel(string name) {
      foreach (GameObject go in Engine.scene.Where(go => go.transform.parent == null).ToArray()) {
        Object.Destroy(go);
      }
      Engine.invokes.Clear();
      loadedLevelName = name;
    }

    public static void Quit() {
      quitRequested = true;
    }
  }

  /// <summary>
  /// Assets the host registered by path; there is no asset folder here.
  /// </summary>
  public static class Resources {
    private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

    public static void Add(string path, Object asset) {
      assets[path] = asset;
    }

    public static Object Load(string path) {
      return assets.TryGetValue(path, out Object asset) ? asset : null;
    }
  }

  public static class Debug {
    public static void Log(object message) {
      Console.WriteLine(message);
    }

    public static void LogError(object message) {
      Console.WriteLine("Error: " + message);
    }
  }

  public static class Random {
    private static System.Random random = new System.Random();

    public static float value {
      get { return (float)random.NextDouble(); }
    }

    public static void InitState(int seed) {
      random = new System.Random(seed);
    }
  }
}
