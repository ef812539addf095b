// Stand-in for iTween, the tweening library: RotateAdd, RotateTo and MoveAdd as components that move the transform over frames, linearly.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Works on local values ("space" and "islocal" are not read), which match world values on a root
/// object such as the head.
/// </summary>
public class iTween : MonoBehaviour {
  private bool rotation;
  private Vector3 from, to;
  private float time, elapsed;

  public static Hashtable Hash(params object[] args) {
    Hashtable hash = new Hashtable();
    for (int i = 0; i < args.Length; i += 2) {
      hash[args[i]] = args[i + 1];
    }
    return hash;
  }

  public static void RotateAdd(GameObject target, Hashtable args) {
    Vector3 from = target.transform.localEulerAngles;
    Launch(target, args, true, from, from + Amount(args));
  }

  /// <summary>
  /// Turns the short way round to "rotation".
  /// </summary>
  public static void RotateTo(GameObject target, Hashtable args) {
    Vector3 from = target.transform.localEulerAngles, to = (Vector3)args["rotation"];
    Launch(target, args, true, from, from + new Vector3(Turn(from.x, to.x), Turn(from.y, to.y), Turn(from.z, to.z)));
  }

  public static void MoveAdd(GameObject target, Hashtable args) {
    Vector3 from = target.transform.localPosition;
    Launch(target, args, false, from, from + Amount(args));
  }

  private static float Turn(float from, float to) {
    return ((to - from) % 360 + 540) % 360 - 180;
  }

  private static Vector3 Amount(Hashtable args) {
    return new Vector3(Get(args, "x", 0), Get(args, "y", 0), Get(args, "z", 0));
  }

  private static float Get(Hashtable args, string key, float fallback) {
    return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
  }

  /// <summary>
  /// A new rotate replaces a running rotate on the same object, and a move a running move.
  /// </summary>
  private static void Launch(GameObject target, Hashtable args, bool rotation, Vector3 from, Vector3 to) {
    foreach (iTween running in target.GetComponents<iTween>()) {
      if (running.rotation == rotation) {
        Destroy(running);
      }
    }
    iTween tween = target.AddComponent<iTween>();
    tween.rotation = rotation;
    tween.from = from;
    tween.to = to;
    tween.time = Get(args, "time", 1);
  }

  private void Update() {
    elapsed += Time.deltaTime;
    float t = Math.Min(1f, elapsed / time);
    if (rotation) {
      transform.localEulerAngles = from + (to - from) * t;
    } else {
      transform.localPosition = from + (to - from) * t;
    }
    if (t >= 1f) {
      Destroy(this);
    }
  }
}
