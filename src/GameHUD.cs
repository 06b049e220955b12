/*
 * Draws the dealer's status label every GUI pass, and the player's status label below it only
 * while ResultDraw says the game is not over.
 */
using UnityEngine;

public class GameHUD : MonoBehaviour {

	public CardInHand card;
	public Bet bet;
	public GUISkin[] skin;

	void OnGUI(){

		// Index 0 styles the dealer label and index 1 the player label, so the array needs at
		// least two skins.
		GUI.skin = skin[0];
		GUI.Label (new Rect (Adjust.setX (26f, 32f), Adjust.setY (8f, 20f), 
		                     Adjust.setWidth (2.5f, 16f), Adjust.setHeight (1.05f, 10f)), card.GetDealerStatus ());

		if (!ResultDraw.isGameOver ()) {
			GUI.skin = skin[1];
			GUI.Label (new Rect (Adjust.setX (26f, 32f), Adjust.setY (18f, 20f), 
			                     Adjust.setWidth (2.5f, 16f), Adjust.setHeight (1.05f, 10f)), card.GetPlayerStatus ());
		}
	}

} /* GameHUD.cs */
