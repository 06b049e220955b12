using UnityEngine;

/// <summary>
/// Tells how many cards are left on the card deck
/// </summary>
public class CardsRemaining : MonoBehaviour {

	public GUIText text;
	public int cardsLeft = 52;
	// Use this for initialization
	void Start () {
        // Starts at 52 per deck. deduct() has to be called for each card dealt.
        cardsLeft = CardSettings.getNumberOfCards();
        Debug.Log("No. of cards: " + cardsLeft);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI() {
		if (!Scene.Dialog.isDialogShowedUp()) {
			text.text = "Cards Remaining: " + cardsLeft;
		} else {
			text.text = " ";
		}
	}

	public void deduct() {
		cardsLeft--;
	}
}
