// The start: plays the engine's part. It loads the level, builds the scene in code, then turns each
// line of KeyCode names from standard input into a key press held for a little over a second.
using System;
using UnityEngine;

Sandbox.Load();
string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null) {
  KeyCode[] keys = Array.ConvertAll(line.Split(' ', StringSplitOptions.RemoveEmptyEntries), name => Enum.Parse<KeyCode>(name, true));
  Sandbox.Press(keys);
  Sandbox.Release(keys);
  Console.WriteLine("state " + UnityEngine.Object.FindObjectOfType<GameStateManager>().GetGameState() + ", motion " + MotionManager.instance.GetCurrentMotion()
    + ", score " + Sandbox.Label("Score") + ", streak " + Sandbox.Label("Streak") + ", multiplier " + Sandbox.Label("Multiplier")
    + ", head " + GameObject.Find("Head").transform.localEulerAngles);
}

/// <summary>
/// The scene "SandboxOne" as the engine would load it.
/// </summary>
public static class Sandbox {
  public static void Load() {
    Application.LoadLevel("SandboxOne");
    new GameObject("Services").AddComponent<Services>();
    new GameObject("EventManager").AddComponent<EventManager>();
    new GameObject("ScoreManager").AddComponent<ScoreManager>();
    GameObject panel = new GameObject("ScorePanel");
    panel.AddComponent<UIPanel>();
    TweenAlpha fade = panel.AddComponent<TweenAlpha>();
    fade.from = 0;
    fade.enabled = false;
    AddLabel("Score", panel).AddComponent<ScoreDisplay>();
    GameObject streak = AddLabel("Streak", panel);
    streak.AddComponent<TweenPosition>().from = new Vector3(0, 10, 0);
    streak.AddComponent<StreakDisplay>();
    AddLabel("Multiplier", panel).AddComponent<MultiplierDisplay>();
    new GameObject("MotionManager").AddComponent<MotionManager>();
    new GameObject("NoteGenerator").AddComponent<NoteGenerator>();
    ResultsStuff results = new GameObject("Results").AddComponent<ResultsStuff>();
    results.scoreLabel = AddLabel("FinalScore", results.gameObject).GetComponent<UILabel>();
    results.comboLabel = AddLabel("LargestCombo", results.gameObject).GetComponent<UILabel>();
    results.percentLabel = AddLabel("PercentHit", results.gameObject).GetComponent<UILabel>();
    new GameObject("GameStateManager").AddComponent<GameStateManager>();
    GameObject light = new GameObject("WorldLight");
    light.AddComponent<Light>();
    light.AddComponent<WorldLight>();
    GameObject head = new GameObject("Head");
    head.AddComponent<TempHeadMovementController>();
    head.AddComponent<ShrugDetector>();
  }

  /// <summary>
  /// Presses the keys and holds them for a little over a second.
  /// </summary>
  public static void Press(params KeyCode[] keys) {
    Array.ForEach(keys, Input.Press);
    Run(1.1f);
  }

  /// <summary>
  /// Releases the keys and runs a little over a second more.
  /// </summary>
  public static void Release(params KeyCode[] keys) {
    Array.ForEach(keys, Input.Release);
    Run(1.1f);
  }

  public static void Run(float seconds) {
    for (float t = 0; t < seconds; t += 1f / 60) {
      Engine.Step();
    }
  }

  public static string Label(string name) {
    return GameObject.Find(name).GetComponent<UILabel>().text;
  }

  private static GameObject AddLabel(string name, GameObject parent) {
    GameObject label = new GameObject(name);
    label.transform.parent = parent.transform;
    label.AddComponent<UILabel>().text = "0";
    return label;
  }
}
