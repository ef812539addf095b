/*
 * Checks the audio, event, game-state and world-light behaviour against the engine stubs. Each
 * test first loads a level, which clears the objects and pending Invokes left by earlier tests.
 * Tests raise events and call Engine.Step directly, so a key press lasts exactly one frame. An
 * assertion placed right after an event call, with no Step in between, shows that the effect
 * happens at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ManagerTests {
  private static AudioManager Audio() {
    Application.LoadLevel("Audio");
    GameObject go = new GameObject("Audio");
    // The object starts inactive, so AddComponent does not wake the manager; it wakes at
    // SetActive(true), after the clips are in its lists.
    go.SetActive(false);
    AudioManager audio = go.AddComponent<AudioManager>();
    audio.music.Add(new AudioClip { name = "theme" });
    audio.soundFX.Add(new AudioClip { name = "hit" });
    audio.soundFX.Add(new AudioClip { name = "horn" });
    go.SetActive(true);
    audio.RegisterAudioSource(new GameObject("Engine").AddComponent<AudioSource>());
    return audio;
  }

  [Fact]
  public void AudioManagerPlaysEffectsMusicAndNamedSources() {
    AudioManager audio = Audio();
    AudioSource engine = GameObject.Find("Engine").GetComponent<AudioSource>();
    // The stub's log names the source's object, so this one-shot plays through a source on the
    // Audio object, at volume 0.5 and pitch 1.5.
    Assert.Contains("Audio plays once hit at volume 0.5, pitch 1.5", ServiceTests.Log(() => audio.Play("hit", 0.5f, 1.5f)));
    audio.Play("theme", 1f, 1f, true);
    // Looped music gets its own object named after the clip.
    AudioSource music = GameObject.Find("theme").GetComponent<AudioSource>();
    Assert.True(music.isPlaying && music.loop);
    Assert.Equal("theme", music.clip.name);
    // When a registered source is named, the clip plays on that source, and the source gets a
    // minDistance of 25.
    audio.Play("horn", 0.8f, 1f, true, "Engine");
    Assert.True(engine.isPlaying && engine.loop);
    Assert.Equal("horn", engine.clip.name);
    Assert.Equal(25f, engine.minDistance);
    audio.StopMusic();
    audio.StopFX("Engine");
    Assert.False(music.isPlaying || engine.isPlaying);
    audio.Play("theme", 1f, 1f, true);
    audio.StopMusic("theme");
    Assert.False(music.isPlaying);
  }

  [Fact]
  public void AudioManagerThrowsOnUnknownClipsAndRemovedSources() {
    AudioManager audio = Audio();
    // An unknown clip name throws whether it is played or stopped, and so does the name of a
    // source after it is removed.
    Assert.Throws<InvalidOperationException>(() => audio.Play("bell", 1f));
    Assert.Throws<InvalidOperationException>(() => audio.StopMusic("bell"));
    audio.RemoveAudioSource(GameObject.Find("Engine").GetComponent<AudioSource>());
    Assert.Throws<InvalidOperationException>(() => audio.Play("horn", 1f, 1f, false, "Engine"));
  }

  [Fact]
  public void EventManagerRaisesEachEventToItsSubscribers() {
    Application.LoadLevel("Events");
    EventManager events = new GameObject("Events").AddComponent<EventManager>();
    List<string> heard = new List<string>();
    Action raiseAll = () => {
      events.OnBeatDetected(1f);
      events.OnUpBeatDetected(1.5f);
      events.OnNewMotion(HeadMotions.Nod);
      events.OnMotionSuccess(HeadMotions.SideNod);
      events.OnMotionFail(HeadMotions.Chicken);
      events.OnMaxMultiplier();
      events.OnSongEnded();
    };
    // This first round has no subscribers yet, so it must not throw and must add nothing; every
    // entry asserted below comes from the second round, in the order raised.
    raiseAll();
    events.BeatDetected += t => heard.Add("beat " + t);
    events.UpBeatDetected += t => heard.Add("up " + t);
    events.NewMotion += m => heard.Add("new " + m);
    events.MotionSuccess += m => heard.Add("success " + m);
    events.MotionFail += m => heard.Add("fail " + m);
    events.MaxMultiplier += g => heard.Add("max " + g.name);
    events.SongEnded += g => heard.Add("end " + g.name);
    raiseAll();
    Assert.Equal(new[] { "beat 1", "up 1.5", "new Nod", "success SideNod", "fail Chicken", "max Events", "end Events" }, heard);
  }

  [Fact]
  public void AnyKeyStartsPlayAndAfterGameOverReturnsToNotStarted() {
    Application.LoadLevel("States");
    GameStateManager states = new GameObject("States").AddComponent<GameStateManager>();
    // The first Step only starts the manager, and key edges clear at the end of each Step.
    Engine.Step();
    Assert.Equal(GameStates.NotStarted, states.GetGameState());
    Input.Press(KeyCode.Space);
    Engine.Step();
    Assert.Equal(GameStates.Play, states.GetGameState());
    Input.Press(KeyCode.Space);
    Engine.Step();
    Assert.Equal(GameStates.Play, states.GetGameState());
    states.SetGameState(GameStates.GameOver);
    Input.Press(KeyCode.Space);
    Engine.Step();
    Assert.Equal(GameStates.NotStarted, states.GetGameState());
  }

  [Fact]
  public void WorldLightTurnsOnEachBeatFromMaxMultiplierUntilAFail() {
    Sandbox.Load();
    Engine.Step();
    Transform light = GameObject.Find("WorldLight").transform;
    EventManager.instance.OnBeatDetected(0f);
    // Before the maximum multiplier is reached, a beat leaves the light at 0; after it, two beats
    // bring the light to 60 with no frame stepped.
    Assert.Equal(0f, light.eulerAngles.y);
    ScoreTests.Succeed(20);
    EventManager.instance.OnBeatDetected(0f);
    EventManager.instance.OnBeatDetected(0f);
    Assert.Equal(60f, light.eulerAngles.y);
    EventManager.instance.OnMotionFail(HeadMotions.Nod);
    EventManager.instance.OnBeatDetected(0f);
    // After a fail, a further beat leaves the angle unchanged.
    Assert.Equal(60f, light.eulerAngles.y);
  }
}
