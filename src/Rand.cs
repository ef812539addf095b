using UnityEngine;
using System;

public class Rand : MonoBehaviour {
  /// <summary>
  /// Seeded from a new Guid's hash so separate instances do not share a time-based seed.
  /// </summary>
  public System.Random random = new System.Random(Guid.NewGuid().GetHashCode());

  private void Awake() {
  }


  /// <summary>
  /// Returns a random int
  /// </summary>
  /// <param name="iMin">The minimum value</param>
  /// <param name="iMax">The maximum value</param>
  /// <returns>A random int</returns>
  public int GetRandomInt(int iMin, int iMax) {
    return random.Next(iMin, iMax);
  }

  /// <summary>
  /// Returns a random float
  /// </summary>
  /// <param name="fMin">The minimum value</param>
  /// <param name="fMax">The maximum value</param>
  /// <returns>A random float</returns>
  public float GetRandomFloat(float fMin, float fMax) {
    return (float)random.NextDouble() * (fMax - fMin) + fMin;
  }

  /// <summary>
  /// Returns a random double
  /// </summary>
  /// <param name="dMin">The minimum value</param>
  /// <param name="dMax">The maximum value</param>
  /// <returns>A random double</returns>
  public double GetRandomDouble(double dMin, double dMax) {
    return random.NextDouble() * (dMax - dMin) + dMin;
  }

  /// <summary>
  /// Returns a random vector2 with random x and y between xMin and xMax, yMin and yMax, respectively.
  /// </summary>
  /// <param name="xMin">The x minimum value</param>
  /// <param name="xMax">The x maximum value</param>
  /// <param name="yMin">The y minimum value</param>
  /// <param name="yMax">The y maximum value</param>
  /// <returns>A random vector2</returns>
  public Vector2 GetRandomVector2(float xMin, float xMax, float yMin, float yMax) {
    return new Vector2(GetRandomFloat(xMin, xMax), GetRandomFloat(yMin, yMax));
  }
}
