/*
 * Shows this object's camera only while Bet reports the result board expanding, and swaps the
 * border object into view otherwise.
 */
using UnityEngine;

public class CameraListener : MonoBehaviour {

	private Vector3 pos;
	private Vector3 borderPos;
	public Transform border;

	void Start () {
		// The scene position is saved here because the next line moves the camera away, and Update
		// restores it from this field.
		pos = transform.position;
		transform.position = new Vector3 (999f, 999f, 999f);
		borderPos = new Vector3 (0.5f, 0.51f, 0f);
	}
	
	// Update is called once per frame
	void Update () {
		if (Bet.isResultBoardExpanding ()) {
			transform.position = pos;
			border.position = new Vector3 (999f, 999f, 999f);
		} else {
			// The camera and border always sit at opposite positions. One is at its visible spot
			// while the other is parked at (999, 999, 999).
			transform.position = new Vector3 (999f, 999f, 999f);
			border.position = borderPos;
		}
	}

} /* CameraListener.cs */
