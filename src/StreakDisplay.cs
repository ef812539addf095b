/*
 * Shows the streak from ScoreManager and replays its position tween from the start only when the
 * value changes.
 */
using UnityEngine;

public class StreakDisplay : MonoBehaviour {

	UILabel _label; 
	TweenPosition tween;

	int streak;

	// Use this for initialization
	void Awake () 
	{
		_label = GetComponent<UILabel>();
		ScoreManager.instance.SetStreakLabel(this);
		tween = GetComponent<TweenPosition>();
	}

	public void SetLabelText(int newStreak)
	{
		// Because streak starts at 0, a first call with 0 changes neither the label nor the tween.
		if(streak != newStreak)
		{
			streak = newStreak;
			_label.text = newStreak.ToString();
			tween.ResetToBeginning();
			tween.PlayForward();
		}
	}
}
