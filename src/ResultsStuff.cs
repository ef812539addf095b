/*
 * Writes a final score, largest combo and hit percentage onto three labels that must be assigned
 * before ShowResults; instance caches the first ResultsStuff found.
 */
using UnityEngine;

/// <summary>
/// Shows the end-of-song results on its labels.
/// </summary>
public class ResultsStuff : MonoBehaviour {

	private static ResultsStuff _instance;

	public UILabel scoreLabel, comboLabel, percentLabel;

	public static ResultsStuff instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<ResultsStuff>();
			}
			return _instance;
		}
	}

	public void ShowResults(int score, int largestCombo, float percentHit)
	{
		scoreLabel.text = score.ToString();
		comboLabel.text = largestCombo.ToString();
		// The "0" format rounds to a whole number, so 87.6 shows as "88%".
		percentLabel.text = percentHit.ToString("0") + "%";
	}
}
