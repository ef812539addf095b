// Stand-in for NGUI, the UI library: labels, sprites and panels hold their values; the tweens move them over frames.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour {
  public string text = "";
}

public class UISprite : MonoBehaviour {
  public float fillAmount = 1f;
}

public class UIPanel : MonoBehaviour {
  public float alpha = 1f;
}

/// <summary>
/// While enabled, moves its factor towards the end of the played direction over duration seconds,
/// then disables itself.
/// </summary>
public abstract class UITweener : MonoBehaviour {
  public float duration = 1f;
  private float factor;
  private float direction = 1f;

  public void PlayForward() {
    direction = 1f;
    enabled = true;
  }

  public void PlayReverse() {
    direction = -1f;
    enabled = true;
  }

  public void ResetToBeginning() {
    factor = direction > 0 ? 0f : 1f;
    Sample(factor);
  }

  private void Update() {
    factor = Math.Clamp(factor + direction * Time.deltaTime / duration, 0f, 1f);
    Sample(factor);
    if (factor == (direction > 0 ? 1f : 0f)) {
      enabled = false;
    }
  }

  protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener {
  public Vector3 from, to;

  protected override void Sample(float factor) {
    transform.localPosition = from + (to - from) * factor;
  }
}

public class TweenRotation : UITweener {
  public Vector3 from, to;

  protected override void Sample(float factor) {
    transform.localEulerAngles = from + (to - from) * factor;
  }
}

public class TweenAlpha : UITweener {
  public float from = 1f, to = 1f;

  protected override void Sample(float factor) {
    GetComponent<UIPanel>().alpha = from + (to - from) * factor;
  }
}
