// Stand-in for Time of Day (Plan 9's sky): the sky's cycle holds the hour the game reads and sets.
using UnityEngine;

public class TOD_Sky : MonoBehaviour
{
	public TOD_CycleParameters Cycle = new TOD_CycleParameters();
}

[System.Serializable]
public class TOD_CycleParameters
{
	public float Hour = 12f;
}
