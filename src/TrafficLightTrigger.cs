/*
 * When an object named "Civil Car" enters the trigger, every listed car spawner stops spawning.
 * With even odds, the green lights are then switched on in place of the red ones.
 */
using UnityEngine;

public class TrafficLightTrigger : MonoBehaviour 
{
	public Light[] lights;
	public GameObject[] greenLights;
	public GameObject[] redLights;
	public Light intersectionLight;
	public CarSpawner[] carSpawners;

	private float _amountToMove = 0.54f;

	public void OnTriggerEnter (Collider other)
	{
		{
			if(other.collider.gameObject.name == "Civil Car")
			{
				foreach (CarSpawner spawner in carSpawners) 
				{
					spawner.StopSpawning();
				}

				if(Random.value >= 0.5f)
				{
					ToggleLights();
				}
			}
		}
	}

	void ToggleLights()
	{
		// The loop runs over greenLights' length, so redLights must hold at least as many entries.
		for(int i = 0; i < greenLights.Length; i++)
		{
			redLights[i].SetActive(false);
			greenLights[i].SetActive(true);

		}
	}
}
