using UnityEngine;
using InControl;

/// <summary>
/// Score manager.
/// Handles the score of the current game.
/// </summary>
public class ScoreManager : MonoBehaviour {
	// Singleton instance
	private static ScoreManager _instance;
    
  /// <summary>
  /// Gets the instance.
  /// </summary>
  /// <value>The instance.</value>
  public static ScoreManager instance {
    get {
      if (_instance == null){
        _instance = FindObjectOfType<ScoreManager>();
      }
      
      return _instance;
    }
  }
  
  private int _score;
  private int _multiplier = 1;
  private int _maxMultiplier = 5;
  private int _combo;
  private int _largestCombo;
  private int _comboForMultiplier = 5;
  private int _basePointAmount = 100;
  
  private int totalBeatsHit = 0;

  private UILabel _label;
  
  private MultiplierDisplay _multiplierLabel;
  private ScoreDisplay _scoreLabel;
  private StreakDisplay _streakLabel;
  private UIPanel _scoreRoot;
  
  private bool _debug = true;

  
  /// <summary>
  /// Initialization
  /// </summary>
  private void Awake() {
    EventManager.instance.MotionSuccess += OnMotionSuccess;
    EventManager.instance.MotionFail += OnMotionFail;
  }

	/// <summary>
	/// Initialization
	/// </summary>
	private void Start() {
    SetScore(0);
    SetMultiplier(1);

    _scoreRoot.alpha = 0;
  }
  
  /// <summary>
  /// Sets the score.
  /// </summary>
  /// <param name="s">S.</param>
  public void SetScore(int s) {
    _score = s;
    _scoreLabel.SetLabelText(_score);
  }
   
  /// <summary>
  /// Gets the score.
  /// </summary>
  /// <returns>The score.</returns>
  public int GetScore() {
    return _score;
  }
  
  /// <summary>
  /// Adds the score.
  /// </summary>
  /// <param name="valueToAdd">Value to add.</param>
  public void AddScore(int valueToAdd) {
    SetScore(_score + valueToAdd);
  }
  
  /// <summary>
  /// Sets the multiplier.
  /// </summary>
  /// <param name="m">M.</param>
  public void SetMultiplier(int m) {
    if (m <= _maxMultiplier) {
      _multiplier = m;
      _multiplierLabel.SetLabelText(_multiplier);
      if (m == _maxMultiplier) {
        EventManager.instance.OnMaxMultiplier();
      }
    }
    
    if (m < 1) {
      _multiplier = 1;
    }
  }

  /// <summary>
  /// Gets the multiplier.
  /// </summary>
  /// <returns>The multiplier.</returns>
  public int GetMultiplier() {
    return _multiplier;
  }
  
  /// <summary>
  /// Resets the multiplier.
  /// </summary>
  public void ResetMultiplier() {
    SetMultiplier(1);
  }
  
  /// <summary>
  /// Increments the multiplier.
  /// </summary>
  public void IncrementMultiplier() {
    SetMultiplier(_multiplier + 1);
  }
  
  /// <summary>
  /// Gets the combo.
  /// </summary>
  /// <returns>The combo.</returns>
  public int GetCombo() {
    return _combo;
  }
  
  /// <summary>
  /// Increments the combo.
  /// </summary>
  public void IncrementCombo() {
    _combo++;
    totalBeatsHit++;
    if (_combo > _largestCombo) {
      _largestCombo = _combo;
    }
    if (_combo % _comboForMultiplier == 0) {
      IncrementMultiplier();
    }
    _streakLabel.SetLabelText(_combo);
  }

  /// <summary>
  /// Resets the combo.
  /// </summary>
  public void ResetCombo() {
    _combo = 0;
    _streakLabel.SetLabelText(_combo);
  }
  
  /// <summary>
  /// Increments the score.
  /// </summary>
  public void IncrementScore() {
    AddScore(_basePointAmount * _multiplier);
  }
  
  /// <summary>
  /// Gets the max multiplier.
  /// </summary>
  /// <returns>The max multiplier.</returns>
  public int GetMaxMultiplier() {
    return _maxMultiplier;
  }
  
  /// <summary>
  /// Raises the motion success event.
  /// </summary>
  /// <param name="h">Head motion</param>
  private void OnMotionSuccess(HeadMotions h) {
    IncrementCombo();
    IncrementScore();
    
    if (_debug) {
      Debug.Log("Combo: " + _combo + " Multiplier: " + _multiplier + " Score: " + _score);
    }
  }
  
  /// <summary>
  /// Raises the motion fail event.
  /// </summary>
  /// <param name="h">Head</param>
  private void OnMotionFail(HeadMotions h) {
    ResetCombo();
    ResetMultiplier();
    
    if (_debug) {
      Debug.Log("Combo: " + _combo + " Multiplier: " + _multiplier + " Score: " + _score);
    }
  }
  
  public void SetScoreLabel(ScoreDisplay s){
    _scoreLabel = s;
    // Expects the score display's parent to carry the UIPanel that is faded in and out.
    _scoreRoot = _scoreLabel.gameObject.transform.parent.gameObject.GetComponent<UIPanel>();
  }
  
  public void SetStreakLabel(StreakDisplay s){
    _streakLabel = s;
  }
  
  public void SetMultiplierLabel(MultiplierDisplay m){
    _multiplierLabel = m;
  }
  
  public void FadeInScore() {
    // The tween is enabled first so it runs even if it was disabled.
    _scoreRoot.gameObject.GetComponent<TweenAlpha>().enabled = true;
    _scoreRoot.gameObject.GetComponent<TweenAlpha>().PlayForward();
  }
  
  public void FadeOutScore() {
    _scoreRoot.gameObject.GetComponent<TweenAlpha>().enabled = true;
    _scoreRoot.gameObject.GetComponent<TweenAlpha>().PlayReverse();
  }
  
  public void CalculateResults() {
    // Percent hit assumes 144 beats per song. Dividing by 144f avoids integer division, so 72 hits
    // gives 50. Analytics receives the 0 to 1 fraction instead, 0.5 in that case.
    ResultsStuff.instance.ShowResults(_score, _largestCombo, 100 * (totalBeatsHit / 144f));
    GA.API.Design.NewEvent("FinalScore", _score);
    GA.API.Design.NewEvent("LargestCombo", _largestCombo);
    GA.API.Design.NewEvent("PercentHit", totalBeatsHit / 144f);
    FadeOutScore();
  }
}
