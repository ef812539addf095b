using UnityEngine;

/// <summary>
/// Hands the motions the detectors recognise on to the event manager.
/// </summary>
public class NoteGenerator : MonoBehaviour {
  // Singleton instance
  private static NoteGenerator _instance;
  
  /// <summary>
  /// Gets the instance.
  /// </summary>
  /// <value>The instance.</value>
  public static NoteGenerator instance {
    get {
      if (_instance == null) {
        _instance = FindObjectOfType<NoteGenerator>();
      }
      
      return _instance;
    }
  }
  
  /// <summary>
  /// Raises the motion success event, which the score manager scores.
  /// </summary>
  /// <param name="motion">The head motion that succeeded</param>
  public void MotionSuccess(HeadMotions motion) {
    EventManager.instance.OnMotionSuccess(motion);
  }
}
