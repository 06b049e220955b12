/*
 * Counts colliders entering this trigger and plays its audio for each one. isCardDistributed turns
 * true once the count reaches twice the player count and then 26 more frames pass.
 */
using UnityEngine;

public class TriggerSound : MonoBehaviour {

	public static int count, timer;
	public static bool isCounted;

	private void Start() {
		count = 0;
		timer = 0;
		isCounted = false;
	}

	private void Update() {
		if(count >= CardSettings.getNumberOfPlayer() * 2) {
			timer += 100;
			if(timer > 2500) {
				isCounted = true;
			}

			print("Timer: " + timer);
		}
	}

	private void OnTriggerEnter(Collider col) {
		audio.Play();
		Debug.Log(col.name + " is entered. " + count);
		count++;
	}

	public static void reset() {
		isCounted = false;
		count = 0;
		timer = 0;
	}

	public static bool isCardDistributed() {
		return isCounted;
	}
}
