// Stand-in for InControl, the input library: it is set up and ticks each update; no controllers are attached here.
namespace InControl {
  public static class InputManager {
    public static bool IsSetup { get; private set; }
    public static ulong CurrentTick { get; private set; }

    public static void Setup() {
      IsSetup = true;
    }

    public static void Update() {
      CurrentTick++;
    }
  }
}
