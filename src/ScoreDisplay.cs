/*
 * Registers its UILabel with ScoreManager on Awake and writes the score it is given as plain
 * digits.
 */
using UnityEngine;

public class ScoreDisplay : MonoBehaviour {

	UILabel _label; 

	// Use this for initialization
	void Awake () 
	{
		_label = GetComponent<UILabel>();
		ScoreManager.instance.SetScoreLabel(this);
	}

	public void SetLabelText(int score)
	{
		_label.text = score.ToString();
	}
}
