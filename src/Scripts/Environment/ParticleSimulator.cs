/*
 * Each frame, steps an index through the assigned particle systems array.
 */
using UnityEngine;

public class ParticleSimulator : MonoBehaviour {

	public ParticleSystem[] ps;
	int i;


	void Update () 
	{
		for(i = 0; i < ps.Length; i++)
		{

		}
	}
}
