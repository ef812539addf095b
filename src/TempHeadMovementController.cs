/*
 * Keyboard controls for head motion. Arrow keys tween the object's rotation or position over
 * _movementTime with iTween. Q, W and E set the current motion on MotionManager.
 */
using UnityEngine;

public class TempHeadMovementController : MonoBehaviour 
{
	float _movementTime = 1;
	
	void Update()
	{
		// The else-if chain handles only one arrow event per frame, and key-downs are checked
		// before key-ups.
		if(Input.GetKeyDown(KeyCode.DownArrow))
		{
			// Down tilts the head 30 degrees around its own x axis.
			iTween.RotateAdd(gameObject, iTween.Hash("x", 30f, "space", Space.Self, "time", _movementTime));
		}
		else if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			// Right and Left roll 20 degrees around local z, in opposite directions.
			iTween.RotateAdd(gameObject, iTween.Hash("z", -20f, "space", Space.Self, "time", _movementTime));
		}
		else if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
			iTween.RotateAdd(gameObject, iTween.Hash("z", 20f, "space", Space.Self, "time", _movementTime));
		}
		else if(Input.GetKeyDown(KeyCode.UpArrow))
		{
			// Up moves the object 0.6 forward along z, and releasing Up moves it back by the same
			// amount.
			iTween.MoveAdd(gameObject, iTween.Hash("z", 0.6f, "time", _movementTime));
		}
		else if(Input.GetKeyUp(KeyCode.DownArrow)||Input.GetKeyUp(KeyCode.RightArrow)||Input.GetKeyUp(KeyCode.LeftArrow))
		{
			// Releasing any of the rotation keys tweens the local rotation back to zero.
			iTween.RotateTo(gameObject, iTween.Hash("rotation", Vector3.zero, "islocal", true, "time", _movementTime));
		}
		else if(Input.GetKeyUp(KeyCode.UpArrow))
		{
			iTween.MoveAdd(gameObject, iTween.Hash("z", -0.6f, "time", _movementTime));
		}
		
		if(Input.GetKeyDown(KeyCode.Q))
		{
			MotionManager.instance.SetCurrentMotion(HeadMotions.Nod);
		}
		else if(Input.GetKeyDown(KeyCode.W))
		{
			// SideNod is the motion ShrugDetector checks for.
			MotionManager.instance.SetCurrentMotion(HeadMotions.SideNod);
			
		}
		else if(Input.GetKeyDown(KeyCode.E))
		{
			MotionManager.instance.SetCurrentMotion(HeadMotions.Chicken);
		}
		else if(Input.GetKeyDown(KeyCode.R))
		{
		}
	}
}
