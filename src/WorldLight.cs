/*
 * Listens to EventManager: reaching max multiplier turns rotation on and a failed motion turns it
 * off.
 */
using UnityEngine;

public class WorldLight : MonoBehaviour {

	bool _shouldRotate;
	// Use this for initialization
	void Awake () 
	{
		EventManager.instance.BeatDetected += OnBeatDetected;
		EventManager.instance.MaxMultiplier += OnMaxMultiplier;
		EventManager.instance.MotionFail += OnMotionFail;
	}

	void OnMaxMultiplier(GameObject g)
	{
		_shouldRotate = true;
	}

	void OnMotionFail(HeadMotions h)
	{
		_shouldRotate =false;
	}
	
	void OnBeatDetected(float f)
	{
		// While rotation is on, each beat turns the object 30 degrees about world Y.
		if(_shouldRotate)
			transform.eulerAngles += new Vector3(0, 30 , 0);
	}
}
