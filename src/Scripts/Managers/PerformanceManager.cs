/*
 * On awake, has TheManager build the menu car at the carPosition transform.
 */
using UnityEngine;

public class PerformanceManager : MonoBehaviour {

	GameObject car;
	public GameObject carPosition;

	public string currentPartsName;

	// Use this for initialization
	void Awake () 
	{
		TheManager.CreateCarForMenu(carPosition.transform, true);

	}

	void ApplyPerformanceChanges()
	{

	}
}
