/*
 * Copies the configured deck count from CardSettings into a static value that getNumberOfDecks
 * returns.
 */
using UnityEngine;

public class Pile : MonoBehaviour {

	private int decksRemaining = 1;
	/// <summary>
	/// This is 1 until some Pile runs Start.
	/// </summary>
	private static int amount = 1;

	void Start () {
		amount = CardSettings.getNumberOfDeck ();
		Debug.Log ("No. of decks in Pile: " + amount);
		decksRemaining = amount;
	}
	
	void Update () {
	
	}

	public static int getNumberOfDecks(){
		return amount;
	}

} /* Pile.cs */
