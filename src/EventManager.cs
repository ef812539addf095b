using UnityEngine;
using System;

/// <summary>
/// Event manager.
/// Handles events, surprise
/// </summary>
public class EventManager : MonoBehaviour {
  /// <summary>
  /// Raisers check for null first because invoking an event with no subscribers would throw.
  /// </summary>
  public delegate void BeatHandler(float time);
  public event BeatHandler BeatDetected;
  public event BeatHandler UpBeatDetected;
  
  public delegate void MotionHandler(HeadMotions motion);
  public event MotionHandler NewMotion;
  public event MotionHandler MotionSuccess;
  public event MotionHandler MotionFail;
  
  /// <summary>
  /// TriggerHandler and CollisionHandler are declared but no event here uses them.
  /// </summary>
  public delegate void TriggerHandler(GameObject g, Collider c);
  public delegate void CollisionHandler(GameObject e, Collision c);
  public delegate void EventHandler(GameObject e);
  public event EventHandler MaxMultiplier;
  public event EventHandler SongEnded;
  
  // Singleton instance
  private static EventManager _instance;
  
  /// <summary>
  /// Gets the instance.
  /// </summary>
  /// <value>The instance.</value>
  public static EventManager instance {
    get {
      if (_instance == null) {
        _instance = FindObjectOfType<EventManager>();
      }
      
      return _instance;
    }
  }
  
  /// <summary>
  /// Raises the beat detected event.
  /// </summary>
  /// <param name="time">The time of the detected beat</param>
  public void OnBeatDetected(float time) {
    if (BeatDetected != null) {
      BeatDetected(time);
    }
  }

  public void OnUpBeatDetected(float time) {
    if (UpBeatDetected != null) {
      UpBeatDetected(time);
    }
  }
  
  /// <summary>
  /// Raises the new motion event.
  /// </summary>
  /// <param name="motion">The head motion triggering the event</param>
  public void OnNewMotion(HeadMotions motion) {
    if (NewMotion != null) {
      NewMotion(motion);
    }
  }
  
  /// <summary>
  /// Raises the motion success event.
  /// </summary>
  /// <param name="motion">The head motion triggering the event</param>
  public void OnMotionSuccess(HeadMotions motion) {
    if (MotionSuccess != null) {
      MotionSuccess(motion);
    }
  }
  
  /// <summary>
  /// Raises the motion fail event.
  /// </summary>
  /// <param name="motion">The head motion triggering the event</param>
  public void OnMotionFail(HeadMotions motion) {
    if (MotionFail != null) {
      MotionFail(motion);
    }
  }
  
  /// <summary>
  /// Raises the max multiplier event.
  /// </summary>
  public void OnMaxMultiplier() {
    if (MaxMultiplier != null) {
      // Passes this manager's GameObject as the sender.
      MaxMultiplier(gameObject);
    }
  }
  
  /// <summary>
  /// Raises the song ended event.
  /// </summary>
  public void OnSongEnded() {
    if (SongEnded != null) {
      SongEnded(gameObject);
    }
  }
}
