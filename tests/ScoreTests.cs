/*
 * Scores motions by calling NoteGenerator.MotionSuccess directly through Succeed, then reads the
 * UI labels, the Streak label's position, the MaxMultiplier event and ScoreManager's getters. The
 * asserted numbers fit a multiplier of X2 from a streak of 5, capped at X5, that already applies
 * to the success which raises it. A fail clears streak and multiplier but keeps the score, and the
 * results panel fades in and out over about a second.
 */
using UnityEngine;
using Xunit;

public class ScoreTests {
  internal static void Succeed(int times) {
    for (int i = 0; i < times; i++) {
      NoteGenerator.instance.MotionSuccess(HeadMotions.Nod);
    }
  }

  [Fact]
  public void SuccessesScoreOnTheLabelsAndTheStreakBounces() {
    Sandbox.Load();
    Sandbox.Run(1.1f);
    Succeed(5);
    // Four successes at 100 and the fifth at X2 give 400 + 200 = 600.
    Assert.Equal("600", Sandbox.Label("Score"));
    Assert.Equal("5", Sandbox.Label("Streak"));
    Assert.Equal("X2", Sandbox.Label("Multiplier"));
    Transform streak = GameObject.Find("Streak").transform;
    // A success bounces the streak label up to 10, and it is back at 0 after 1.1 seconds.
    Assert.Equal(10f, streak.localPosition.y);
    Sandbox.Run(1.1f);
    Assert.Equal(0f, streak.localPosition.y);
  }

  [Fact]
  public void TheMultiplierStopsAtFiveAndReachingItRaisesMaxMultiplier() {
    Sandbox.Load();
    Engine.Step();
    int raised = 0;
    EventManager.instance.MaxMultiplier += g => raised++;
    Succeed(19);
    // Nineteen successes stay below the cap.
    Assert.Equal(0, raised);
    Succeed(11);
    // Thirty successes raise the event exactly once, so successes at the cap do not raise it
    // again.
    Assert.Equal(1, raised);
    Assert.Equal("X5", Sandbox.Label("Multiplier"));
    Assert.Equal(5, ScoreManager.instance.GetMultiplier());
  }

  [Fact]
  public void AFailResetsComboAndMultiplierButKeepsTheScore() {
    Sandbox.Load();
    Engine.Step();
    Succeed(6);
    EventManager.instance.OnMotionFail(HeadMotions.Nod);
    Assert.Equal("0", Sandbox.Label("Streak"));
    Assert.Equal("X1", Sandbox.Label("Multiplier"));
    // Four at 100 and two at X2 give 800, which the fail leaves untouched.
    Assert.Equal("800", Sandbox.Label("Score"));
    Succeed(1);
    // The next success adds only 100 because the multiplier is back at X1.
    Assert.Equal("900", Sandbox.Label("Score"));
  }

  [Fact]
  public void ResultsShowScoreLargestComboAndPercentHitAndTheScoreFades() {
    Sandbox.Load();
    Engine.Step();
    UIPanel panel = GameObject.Find("ScorePanel").GetComponent<UIPanel>();
    Assert.Equal(0f, panel.alpha);
    ScoreManager.instance.FadeInScore();
    Sandbox.Run(1.1f);
    Assert.Equal(1f, panel.alpha);
    Succeed(70);
    EventManager.instance.OnMotionFail(HeadMotions.Nod);
    Succeed(2);
    // The design event line is written to the console, so it is captured here.
    string log = ServiceTests.Log(() => ScoreManager.instance.CalculateResults());
    Assert.Equal(ScoreManager.instance.GetScore().ToString(), Sandbox.Label("FinalScore"));
    Assert.Equal("70", Sandbox.Label("LargestCombo"));
    // This sequence is expected to show 50% and log 0.5.
    Assert.Equal("50%", Sandbox.Label("PercentHit"));
    Assert.Contains("[GA] Design event PercentHit: 0.5", log);
    Sandbox.Run(1.1f);
    Assert.Equal(0f, panel.alpha);
  }
}
