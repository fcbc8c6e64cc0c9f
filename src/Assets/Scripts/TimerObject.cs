/*
 * Runs a countdown each frame and shows it on the menu controller's label. At zero it ends
 * gameplay and, one second later, shows the result panel for the event type, then removes itself.
 * Update drives the countdown and the coroutine handles the delayed outcome.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimerObject : MonoBehaviour {


	public float time;
	public MenuController mc;
	void Update () {
		if (time > 0f) {

			time -= Time.deltaTime;
			// Shows minutes, seconds and hundredths, so 125.37 appears as 02:05:37.
			mc.currentTimerLabel.text = "" + Mathf.Floor (time / 60).ToString ("00") + ":" + Mathf.Floor (time % 60).ToString ("00") + ":" + ((time * 100f) % 100).ToString ("00");


		
		}

		// This is not an else, so on the frame when time crosses zero it overwrites the label that
		// was just written.
		if (time <= 0f) {

			mc.currentTimerLabel.text = "00:00:00";
			mc.gamePlayParent.SetActive (false);
			mc.StopCarForVisual ();


				//time is up

			StartCoroutine (Timeisup ());
			// Stops Update from starting the coroutine again; the coroutine already running keeps
			// going while the component is disabled.
			enabled = false;


		}

	}


	IEnumerator Timeisup(){


		yield return new WaitForSeconds (1f);

		if (mc.eventProperties.eventType == "TimeTrial") {
			

			mc.timeisupParent.SetActive (true);

			mc.timeisupParent.GetComponent<TweenScale> ().enabled = true;
			mc.timeisupParent.GetComponent<TweenScale> ().ResetToBeginning ();

			mc.timeisupParent.GetComponent<TweenAlpha> ().enabled = true;
			mc.timeisupParent.GetComponent<TweenAlpha> ().ResetToBeginning ();

		}

		if (mc.eventProperties.eventType == "StreetShow") {
			

			mc.streetShowFinishParent.SetActive (true);
			mc.streetShowNotCompletedParent.SetActive (true);
			mc.streetShowCompletedParent.SetActive (false);

		

			mc.streetShowFinishParent.GetComponent<TweenScale> ().enabled = true;
			mc.streetShowFinishParent.GetComponent<TweenScale> ().ResetToBeginning ();

			mc.streetShowFinishParent.GetComponent<TweenAlpha> ().enabled = true;
			mc.streetShowFinishParent.GetComponent<TweenAlpha> ().ResetToBeginning ();

		}

		if (mc.eventProperties.eventType == "DriftExtreme") {
			

			// Reaching the required drift points by the time limit counts as a finish, not a
			// failure.
			if(mc.currentDriftPoints>=mc.requiredPointsToComplete){

				mc.FinishedEvent ();

			}else{
				
				mc.driftFinishedParent.SetActive (true);
				mc.driftNotCompletedParent.SetActive (true);
				mc.driftCompletedParent.SetActive (false);


				mc.driftFinishedParent.GetComponent<TweenScale> ().enabled = true;
				mc.driftFinishedParent.GetComponent<TweenScale> ().ResetToBeginning ();

				mc.driftFinishedParent.GetComponent<TweenAlpha> ().enabled = true;
				mc.driftFinishedParent.GetComponent<TweenAlpha> ().ResetToBeginning ();

			}
		}


		// Removes the timer once the panel is shown.
		Destroy (this.gameObject);

	
	}



}
