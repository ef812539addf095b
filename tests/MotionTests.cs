/*
 * Drives the loaded scene with simulated key presses and checks the score label, the Head
 * transform and MotionManager's current motion. Q, W and E pick the motion, the arrows tilt, turn
 * or push the head, and a right tilt scores 100 only while SideNod is the motion.
 */
using UnityEngine;
using Xunit;

public class MotionTests {
  [Fact]
  public void ARightTiltWhileSideNodScoresThroughNoteGenerator() {
    Sandbox.Load();
    Sandbox.Press(KeyCode.W);
    Sandbox.Press(KeyCode.RightArrow);
    Assert.Equal("100", Sandbox.Label("Score"));
  }

  [Fact]
  public void OnlyARightTiltWhileSideNodScoresAndOnlyOnceUntilUpright() {
    Sandbox.Load();
    // Q selects Nod, so this right tilt must not score, and the left tilt under W's SideNod must
    // not score either.
    Sandbox.Press(KeyCode.Q, KeyCode.RightArrow);
    Sandbox.Release(KeyCode.RightArrow);
    Sandbox.Press(KeyCode.W, KeyCode.LeftArrow);
    Sandbox.Release(KeyCode.LeftArrow);
    Assert.Equal("0", Sandbox.Label("Score"));
    Sandbox.Press(KeyCode.RightArrow);
    // The tilt stays held for 3 seconds but scores once, so holding it does not repeat the score.
    Sandbox.Run(3f);
    Assert.Equal("100", Sandbox.Label("Score"));
    Sandbox.Release(KeyCode.RightArrow);
    // Releasing and pressing again scores a second time, 100 + 100 = 200.
    Sandbox.Press(KeyCode.RightArrow);
    Assert.Equal("200", Sandbox.Label("Score"));
  }

  [Fact]
  public void ArrowsTurnOrMoveTheHeadAndReleasingReturnsIt() {
    Sandbox.Load();
    Transform head = GameObject.Find("Head").transform;
    Sandbox.Press(KeyCode.RightArrow);
    // A right tilt of -20 degrees shows as 340, because localEulerAngles wraps to 0..360.
    Assert.Equal(340f, head.localEulerAngles.z, 0.01f);
    Sandbox.Release(KeyCode.RightArrow);
    Sandbox.Press(KeyCode.LeftArrow);
    Assert.Equal(20f, head.localEulerAngles.z, 0.01f);
    Sandbox.Release(KeyCode.LeftArrow);
    Sandbox.Press(KeyCode.DownArrow);
    Assert.Equal(30f, head.localEulerAngles.x, 0.01f);
    Sandbox.Release(KeyCode.DownArrow);
    Assert.Equal(Vector3.zero, head.localEulerAngles);
    Sandbox.Press(KeyCode.UpArrow);
    // Up moves the head 0.6 forward along local z instead of rotating it.
    Assert.Equal(0.6f, head.localPosition.z, 0.001f);
    Sandbox.Release(KeyCode.UpArrow);
    Assert.Equal(0f, head.localPosition.z, 0.001f);
  }

  [Fact]
  public void QWAndEChooseTheMotion() {
    Sandbox.Load();
    Sandbox.Press(KeyCode.E);
    Assert.Equal(HeadMotions.Chicken, MotionManager.instance.GetCurrentMotion());
    Sandbox.Press(KeyCode.W);
    Assert.Equal(HeadMotions.SideNod, MotionManager.instance.GetCurrentMotion());
    Sandbox.Press(KeyCode.Q);
    Assert.Equal(HeadMotions.Nod, MotionManager.instance.GetCurrentMotion());
    // Q is also the quit key, as ServiceTests shows, so the flag is cleared before the next test.
    Application.quitRequested = false;
  }
}
