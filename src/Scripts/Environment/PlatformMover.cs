/*
 * On start, moves this object endlessly back and forth between its local position and that
 * position plus moveDistance.
 */
using UnityEngine;

public class PlatformMover : MonoBehaviour {

	public Vector3 moveDistance;
	public float movingTime;

	// Use this for initialization
	void Start () 
	{
		// Each leg takes movingTime seconds with cubic easing.
		iTween.MoveTo(this.gameObject, iTween.Hash("position", this.gameObject.transform.localPosition + moveDistance, "looptype", iTween.LoopType.pingPong, "time", movingTime, "islocal", true, "easetype", "easeInOutCubic"));
	}

}
