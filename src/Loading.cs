/*
 * Splash screen that shows a loading message after 6 seconds and opens the menu scene after 10.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

	public GUIText status;
	private float timer;
	
	void Start(){
		timer = 0f;
		status.text = "";
	}
	
	void Update(){
		// Time.time counts from application start, not from when this component started.
		timer = Time.time;

		if (timer > 10) {
			// This check avoids requesting the menu again while a level load is already under way.
			if (!Application.isLoadingLevel) {

				Scene.runMenuScreen ();

			}
		}
	}
	
	void OnGUI(){

		if (timer > 6) {
			status.text = "NOW LOADING...";
		}

	}

} /* Loading.cs */
