/*
 * Registers its UILabel with ScoreManager on Awake and displays the multiplier it is given.
 */
using UnityEngine;

public class MultiplierDisplay : MonoBehaviour {

	UILabel _label; 

	// Use this for initialization
	void Awake () 
	{
		_label = GetComponent<UILabel>();
		ScoreManager.instance.SetMultiplierLabel(this);
	}

	public void SetLabelText(int multiplier)
	{
		// A multiplier of 3 shows as X3.
		_label.text = ("X" + multiplier) ;
	}
}
