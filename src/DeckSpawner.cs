using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns one deck object per selected deck. The instances go in a static array shared by all
/// spawners.
/// </summary>
public class DeckSpawner : MonoBehaviour {

	Vector3 startPos;
    private int index;

    public GameObject deck;
    public static GameObject[] cards;
    public static GameObject card;

    public static System.Collections.ArrayList item;

    public float scaleX = 1f;
    public float scaleY = 1f;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Add new deck to card's list.
    /// </summary>
    private void addDeck() {
        cards[index] = Instantiate (deck) as GameObject;
	    cards[index].transform.position = transform.position;
        cards[index].transform.localScale = new Vector3(scaleX, scaleY, 0f);
		cards[index].name = "Deck no. " + (index+1);
        // Incremented after naming, so the names are 1-based, as in "Deck no. 1".
        index++;

        Debug.Log ("Card Value Name: " + cards [index-1].name);
    }

    /// <summary>
    /// Get the card reference in a deck.
    /// </summary>
    /// <param name="index">Card position in the list.</param>
    public GameObject getDeck(int index) {
			return cards[index];
	}

    /// <summary>
    /// Spawn the card deck based on the number of deck selected.
    /// </summary>
    public void setDeck()
    {
        index = 0;
        // Reallocating drops references to earlier deck objects but does not destroy them.
        cards = new GameObject[CardSettings.getNumberOfDeck()];
        Debug.Log("No. of decks in DeckSpawner: " + CardSettings.getNumberOfDeck());

        for (int i = 0; i < CardSettings.getNumberOfDeck (); i++) {
			addDeck();
		}

        Debug.Log ("Deck is loaded!");
	}
}
