using UnityEngine;

/// <summary>
/// Upright means within 10 degrees of vertical; a shrug needs at least 10.
/// </summary>
public class ShrugDetector : MonoBehaviour {

	bool _hasShrugged;

	float _defaultRotZ = 5;
	float _shrugRot = 15;
	float _calibrationErrorMargin= 5;

	// Update is called once per frame
	void Update () 
	{
		//View relaxed, reset to prepare for shrugging
		if(Vector3.Angle(Vector3.up, transform.up) <= _calibrationErrorMargin + _defaultRotZ)
		{
			// Reset runs before the motion gate, so returning upright rearms detection whatever
			// motion is current.
			if(_hasShrugged)
				_hasShrugged = false;
		}

		//only check shrug if it is allowed
		if(MotionManager.instance.GetCurrentMotion() != HeadMotions.SideNod)
			return;

		//first check if view angle is the same or higher than shrugRot, extra values for leeway
		if(Vector3.Angle(Vector3.up, transform.up) >= _shrugRot - _calibrationErrorMargin)
		{
			//only the difference between the shrug height limit and 360degrees
			if(transform.localEulerAngles.z - _calibrationErrorMargin <= 360 - _shrugRot)
			{
				//check if person only shrugged once before resetting to default height
				if(transform.localEulerAngles.z >= 300 && !_hasShrugged)
				{
					// Local z must be 300–350; right arrow's 340 passes, left's 20 does not. One
					// success per return to upright.
					NoteGenerator.instance.MotionSuccess(HeadMotions.SideNod);
					_hasShrugged = true;
				}
			}
		}
	}
}
