using UnityEngine;

/// <summary>
/// Spawns a copy of its car prefab at its own position every few seconds until stopped.
/// </summary>
public class CarSpawner : MonoBehaviour 
{
	public GameObject carPrefab;
	public float spawnInterval = 3f;

	void Start () 
	{
		Invoke("Spawn", spawnInterval);
	}

	void Spawn()
	{
		GameObject car = (GameObject)Instantiate(carPrefab);
		car.transform.position = transform.position;
		Invoke("Spawn", spawnInterval);
	}

	public void StopSpawning()
	{
		CancelInvoke("Spawn");
	}
}
