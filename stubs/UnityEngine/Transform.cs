// Stand-in for the Unity engine's Transform, Vector2, Vector3 and Space: plain maths, no scale.
using System;
using System.Collections.Generic;
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine {
  public enum Space { World, Self }

  public struct Vector2 {
    public float x, y;

    public Vector2(float x, float y) {
      this.x = x;
      this.y = y;
    }
  }

  public struct Vector3 {
    public float x, y, z;

    public Vector3(float x, float y, float z) {
      this.x = x;
      this.y = y;
      this.z = z;
    }

    public static Vector3 up {
      get { return new Vector3(0, 1, 0); }
    }

    public static Vector3 zero {
      get { return new Vector3(0, 0, 0); }
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) {
      return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static Vector3 operator -(Vector3 a, Vector3 b) {
      return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public static Vector3 operator *(Vector3 a, float d) {
      return new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public static implicit operator N.Vector3(Vector3 v) {
      return new N.Vector3(v.x, v.y, v.z);
    }

    public static implicit operator Vector3(N.Vector3 v) {
      return new Vector3(v.X, v.Y, v.Z);
    }

    /// <summary>
    /// The angle in degrees between two directions.
    /// </summary>
    public static float Angle(Vector3 from, Vector3 to) {
      // A zero-length direction gives NaN here because Normalize divides by zero, whereas Unity's
      // Angle returns 0 for such a vector.
      N.Vector3 a = N.Vector3.Normalize(from), b = N.Vector3.Normalize(to);
      return (float)(Math.Acos(Math.Clamp(N.Vector3.Dot(a, b), -1f, 1f)) * 180 / Math.PI);
    }

    public override string ToString() {
      return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }
  }

  /// <summary>
  /// Keeps a local position and local Euler angles, each angle in [0, 360); world values follow
  /// the parents, rotating in the engine's order: z, then x, then y.
  /// </summary>
  public class Transform : Component {
    private const float Rad = (float)(Math.PI / 180);
    private Transform _parent;
    private Vector3 _localEulerAngles;
    internal readonly List<Transform> children = new List<Transform>();

    public Vector3 localPosition;

    /// <summary>
    /// Setting the parent keeps the world position and rotation.
    /// </summary>
    public Transform parent {
      get { return _parent; }
      set {
        Vector3 p = position, e = eulerAngles;
        if (_parent) {
          _parent.children.Remove(this);
        }
        _parent = value;
        if (value) {
          value.children.Add(this);
        }
        position = p;
        eulerAngles = e;
      }
    }

    public Vector3 localEulerAngles {
      get { return _localEulerAngles; }
      set { _localEulerAngles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
    }

    public Vector3 eulerAngles {
      get { return _parent ? Euler(rotation) : localEulerAngles; }
      set { localEulerAngles = _parent ? Euler(N.Quaternion.Inverse(_parent.rotation) * Rotation(value)) : value; }
    }

    public Vector3 position {
      get { return _parent ? _parent.position + (Vector3)N.Vector3.Transform(localPosition, _parent.rotation) : localPosition; }
      set { localPosition = _parent ? (Vector3)N.Vector3.Transform(value - _parent.position, N.Quaternion.Inverse(_parent.rotation)) : value; }
    }

    public Vector3 up {
      get { return N.Vector3.Transform(N.Vector3.UnitY, rotation); }
    }

    private N.Quaternion rotation {
      get { return _parent ? _parent.rotation * Rotation(_localEulerAngles) : Rotation(_localEulerAngles); }
    }

    private static N.Quaternion Rotation(Vector3 e) {
      return N.Quaternion.CreateFromYawPitchRoll(e.y * Rad, e.x * Rad, e.z * Rad);
    }

    private static Vector3 Euler(N.Quaternion q) {
      N.Vector3 right = N.Vector3.Transform(N.Vector3.UnitX, q);
      N.Vector3 up = N.Vector3.Transform(N.Vector3.UnitY, q);
      N.Vector3 forward = N.Vector3.Transform(N.Vector3.UnitZ, q);
      return new Vector3(MathF.Asin(Math.Clamp(-forward.Y, -1f, 1f)), MathF.Atan2(forward.X, forward.Z), MathF.Atan2(right.Y, up.Y)) * (1 / Rad);
    }

    private static float Wrap(float angle) {
      angle %= 360;
      if (angle < 0) {
        angle += 360;
      }
      return angle >= 360 ? 0 : angle;
    }
  }
}
