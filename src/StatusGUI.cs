/*
 * Places per-player result markers and a turn pointer. Start takes 25 scene objects in order and
 * splits them into five rows of five: bust, win, lose, push and blackjack combo. It records each
 * object's position and parks it at (999, 999, 999). Each Show method moves one marker back to its
 * saved spot. The pointer methods place an arrow beside a player's slot.
 */
using UnityEngine;
using System.Collections;

public class StatusGUI : MonoBehaviour {

	public GameObject pointer;
	public GameObject[] playerStatus;

	private GameObject[][] status = null;
	private Vector3[][] pos = null;
	private Vector3[] size = null;
	private float[] xScale;
	public float moveSpeed = 1f;
	public float moveDistance = 4f;
	private float x;
	private float time = 1f;

	void Start () {
		status = new GameObject[5][];
		pos = new Vector3[5][];
		size = new Vector3[5];
		xScale = new float[5];

		int count = 0;
		for (int a = 0; a < status.Length; a++) {

			status [a] = new GameObject[5];
			pos[a] = new Vector3[5];
			for(int b = 0; b < status[a].Length; b++){
				// playerStatus must hold at least 25 entries, read row by row. Element 7, for
				// example, is row 1 (win), slot 2.
				status[a][b] = playerStatus[count];
				pos[a][b] = status[a][b].transform.position;
				status[a][b].transform.position = new Vector3(999f, 999f, 999f);

				// Only the blackjack row starts at zero width. ShowBlackJackComboStatusGUI grows
				// it.
				if(a == status.Length-1){
					size[b] = new Vector3(1f, 1f, 1f);
					status[a][b].transform.localScale = new Vector3(0f, 1f, 1f);
					xScale[b] = 0f;
				}
				count++;
			}

		}
	
	}

	void Update () {

		SpriteRenderer[] sr = status[3][4].GetComponents<SpriteRenderer>();
		Fade(sr[0], 0f);

	}

	public void AnimatePointer(int index){

		if (index < CardSettings.getNumberOfPlayer ()) {
			// PingPong runs 0..moveDistance. Subtracting half centres it, so the defaults give
			// -2..2, and the pointer oscillates between 4 and 0 units left of the slot.
			x = Mathf.PingPong (moveSpeed * Time.time, moveDistance) - moveDistance / 2;
			pointer.transform.position = new Vector3 (pos [0] [index].x - 2f - x, 
			                                          pos [0] [index].y, pos [0] [index].z);
		} else {
			pointer.transform.position = new Vector3 (999f, 999f, 999f);
		}

		// The negative x scale mirrors the pointer horizontally.
		pointer.transform.localScale = new Vector3(-2f, 2f, 2f);

	}

	public void PointCurrentPlayer(int index){

		if (index < CardSettings.getNumberOfPlayer ()) {
			// This is the static form of AnimatePointer and uses a fixed 2.5-unit offset.
			pointer.transform.position = new Vector3 (pos[0][index].x - 2.5f, 
			                                           pos[0][index].y, pos[0][index].z);
		} else {
			pointer.transform.position = new Vector3 (999f, 999f, 999f);
		}

		pointer.transform.localScale = new Vector3(-2f, 2f, 2f);

	}

	public void ShowBustStatusGUI(int index){
		status[0][index].gameObject.transform.position = pos[0][index];
	}

	public void ShowWinStatusGUI(int index){
		status[1][index].gameObject.transform.position = pos[1][index];
	}

	public void ShowLoseStatusGUI(int index){
		status[2][index].gameObject.transform.position = pos[2][index];
	}

	public void ShowPushStatusGUI(int index){
		status[3][index].gameObject.transform.position = pos[3][index];
	}

	public void ShowBlackJackComboStatusGUI(int index){
		// Each call adds 0.25 to the width, so the marker reaches full width after four calls
		// (0.25, 0.5, 0.75, 1) and then stays clamped at 1.
		if (xScale[index] < size[index].x) {
			xScale[index] += 0.25f;
		} else {
			xScale[index] = 1f;
		}
		status[4][index].gameObject.transform.position = pos[4][index];
		status[4][index].transform.localScale = new Vector3(xScale[index], 1f, 1f);
	}

	private IEnumerator Fade(SpriteRenderer rend, float alpha){
		rend.color = new Color(rend.color.r, rend.color.g, rend.color.b, alpha);
		yield return new WaitForSeconds(0.01f);
	}

} /* StatusGUI.cs */
