/*
 * On awake, loads the prefab named iconNameToSpawn from the Misc resources folder and spawns it as
 * this object's child.
 */
using UnityEngine;

public class ShopIconSpawner : MonoBehaviour {

	public string iconNameToSpawn;

	// Use this for initialization
	void Awake () 
	{
		InstantiateIcon();
	}


	void InstantiateIcon()
	{
		Instantiate(Resources.Load<GameObject>("Misc/" + iconNameToSpawn), transform.position, Quaternion.identity, transform);
	}
}
