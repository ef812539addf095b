/*
 * Checks a service locator: Services.Get takes a callback that receives an instance once
 * Services.Set registers it, and a Services component added to a scene creates managers,
 * preferring prefabs under Prefabs/. Log captures console text written during an action, which
 * several tests use to check messages. Parallel runs are turned off because the tests share
 * Console.Out, Application.quitRequested and service registrations.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ServiceTests {
  internal static string Log(Action action) {
    StringWriter log = new StringWriter();
    // The old writer is kept and restored in finally, so an action that throws cannot leave the
    // console redirected.
    TextWriter console = Console.Out;
    Console.SetOut(log);
    try {
      action();
    } finally {
      Console.SetOut(console);
    }
    return log.ToString();
  }

  [Fact]
  public void ServicesRegistersTheManagersUnderItself() {
    Sandbox.Load();
    // The callbacks hand over a MonoBehaviour, and the Rand test below must cast it.
    MonoBehaviour audio = null, control = null, rand = null;
    Services.Get<AudioManager>(s => audio = s);
    Services.Get<ControlManager>(s => control = s);
    Services.Get<Rand>(s => rand = s);
    Assert.Same(Object.FindObjectOfType<AudioManager>(), audio);
    Assert.Same(Object.FindObjectOfType<ControlManager>(), control);
    Assert.Same(Object.FindObjectOfType<Rand>(), rand);
    // Created managers are parented under the Services object.
    Assert.Equal("Services", rand.transform.parent.name);
  }

  [Fact]
  public void AGetMadeBeforeSetIsAnsweredOnSet() {
    MonoBehaviour got = null;
    Services.Get<NoteGenerator>(s => got = s);
    // A Get made before any Set stays pending, and the later Set answers it.
    Assert.Null(got);
    NoteGenerator notes = new GameObject("Notes").AddComponent<NoteGenerator>();
    Services.Set(notes);
    Assert.Same(notes, got);
  }

  [Fact]
  public void ALevelPrefabWinsAndOneWithoutTheScriptIsLoggedAndLeftOut() {
    Application.LoadLevel("Prefabs");
    GameObject audioPrefab = new GameObject("AudioPrefab");
    audioPrefab.SetActive(false);
    // The music list holds one clip, and the test expects a child named after that clip to get an
    // AudioSource.
    audioPrefab.AddComponent<AudioManager>().music.Add(new AudioClip { name = "theme" });
    GameObject empty = new GameObject("Empty");
    empty.SetActive(false);
    Resources.Add("Prefabs/AudioManager", audioPrefab);
    // This prefab has no Rand script, so Rand must be logged and not created.
    Resources.Add("Prefabs/Rand", empty);
    // Adding the Services component is what starts creating the managers.
    string log = Log(() => new GameObject("Services").AddComponent<Services>());
    Assert.Contains("Script 'Rand' not found on prefab!", log);
    Assert.Null(Object.FindObjectOfType<Rand>());
    Assert.Equal("AudioPrefab", Object.FindObjectOfType<AudioManager>().name);
    Assert.NotNull(GameObject.Find("theme").GetComponent<AudioSource>());
  }

  [Fact]
  public void AnUnhandledGetIsLoggedAtStart() {
    // This request is made before Load, and nothing sets WorldLight before the first Step.
    Services.Get<WorldLight>(s => { });
    Sandbox.Load();
    string log = Log(() => Engine.Step());
    // The message names the requesting class, here ServiceTests.
    Assert.Contains("unhandled 'Get' request for service: WorldLight from source: ServiceTests", log);
    // Answering the request here keeps it from lingering into later tests.
    Services.Set(Object.FindObjectOfType<WorldLight>());
  }

  [Fact]
  public void ControlManagerPumpsInControlAndQQuits() {
    Sandbox.Load();
    Application.quitRequested = false;
    ulong tick = InControl.InputManager.CurrentTick;
    Engine.Step();
    Assert.True(InControl.InputManager.IsSetup);
    // ControlManager advances InControl's tick on each Step.
    Assert.True(InControl.InputManager.CurrentTick > tick);
    Assert.False(Application.quitRequested);
    Input.Press(KeyCode.Q);
    Engine.Step();
    Assert.True(Application.quitRequested);
    Application.quitRequested = false;
  }

  [Fact]
  public void RandStaysWithinItsRanges() {
    Sandbox.Load();
    Rand rand = null;
    Services.Get<Rand>(s => rand = (Rand)s);
    for (int i = 0; i < 100; i++) {
      // The int upper bound is exclusive, so 3 to 5 yields 3 or 4, while the float and double
      // bounds are inclusive.
      Assert.InRange(rand.GetRandomInt(3, 5), 3, 4);
      Assert.InRange(rand.GetRandomFloat(-2f, -1f), -2f, -1f);
      Assert.InRange(rand.GetRandomDouble(10, 20), 10, 20);
      // The arguments are x min, x max, y min and y max.
      Vector2 v = rand.GetRandomVector2(0, 1, 5, 6);
      Assert.True(v.x >= 0 && v.x <= 1 && v.y >= 5 && v.y <= 6);
    }
  }
}
