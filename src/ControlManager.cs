using UnityEngine;
using InControl;

/// <summary>
/// Sets up InControl and pumps its update each frame. Q quits the application.
/// </summary>
public class ControlManager : MonoBehaviour {
  /// <summary>
  /// Awake this instance.
  /// </summary>
  private void Awake() {
    InControl.InputManager.Setup();
  }
  
  /// <summary>
  /// Update this instance.
  /// </summary>
  private void Update() {
    if (Input.GetKeyDown(KeyCode.Q)) {
      Application.Quit();
    }
    
    // InputManager.Update must run every frame for device state to advance.
    InputManager.Update();
  }
}
