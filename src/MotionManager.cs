using UnityEngine;

/// <summary>
/// Holds the head motion the detectors currently accept.
/// </summary>
public class MotionManager : MonoBehaviour {
  // Singleton instance
  private static MotionManager _instance;
  
  /// <summary>
  /// Gets the instance.
  /// </summary>
  /// <value>The instance.</value>
  public static MotionManager instance {
    get {
      if (_instance == null) {
        _instance = FindObjectOfType<MotionManager>();
      }
      
      return _instance;
    }
  }
  
  private HeadMotions _currentMotion;
  
  public HeadMotions GetCurrentMotion() {
    return _currentMotion;
  }
  
  public void SetCurrentMotion(HeadMotions motion) {
    _currentMotion = motion;
  }
}
