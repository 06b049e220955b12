/*
 * Clones card prefabs onto the table. Start fills a slot array by repeating the 52 templates once
 * per configured deck. Each draw method picks a slot, instantiates it and places the clone. It
 * then gives the clone's CardPosition its motion parameters and reports the card value to
 * CardInHand. The three draw methods differ only in how the slot is chosen and whether the value
 * goes to the current player, a given player's pile, or the dealer. The remaining-card count, the
 * used-slot list and the last drawn card are static, so every CardDeck shares them.
 */
using UnityEngine;
using System.Collections;



public class CardDeck : MonoBehaviour {

	public bool EnableDebugMode;
	Vector3 startPos;
	public bool enableInfiniteCards = true;
    public float scaleX = 1f;
    public float scaleY = 1f;
    private int index;
	/// <summary>
	/// Shared by all instances. InitializeNumberOfCards sets it to 52 times the deck count, and it
	/// drops by one after every draw in either mode.
	/// </summary>
	static int cardsRemainingOnDeck;
	/// <summary>
	/// Sorting order for the next drawn card. It starts at 3 and rises after every draw, so each
	/// new card renders above the earlier ones.
	/// </summary>
	int order = 3;
	public bool disableSpawner;
    public GameObject[] cards;
    public GameObject[] cardsToBeCopied;
    static int maxNumberofCards = 52;
	/// <summary>
	/// Last card instantiated by any CardDeck; each draw overwrites it.
	/// </summary>
	public static GameObject yourCard;
	/// <summary>
	/// Slot indexes already handed out by newCardNumber since the last InitializeNumberOfCards
	/// call.
	/// </summary>
	static System.Collections.ArrayList numbers;
	CardPosition[] position;
	GameObject[] players;

	public int cardDrawn;

	// Use this for initialization
	void Start () {
        // 52 slots per deck, so 2 decks give 104 slots.
        index = maxNumberofCards * CardSettings.getNumberOfDeck();

        int k = 0;

        cards = new GameObject[index];

        if (EnableDebugMode)
        {
            Debug.Log("Total no. of cards: " + cardsRemainingOnDeck);
        }

        // Slots are filled by cycling through the templates, with k wrapping to 0 after 51. With 2
        // decks, slot 52 holds the same prefab as slot 0. cardsToBeCopied therefore needs at least
        // 52 entries.
        for (int i = 0; i < index; i++)
        {
            cards[i] = cardsToBeCopied[k];

            k++;
            if(k == maxNumberofCards)
            {
                k = 0;
            }
        }

         // The draw methods reuse index as the chosen slot, so it is cleared once the array is
         // built.
         index = 0;
	}

	/// <summary>
	/// Draws a card for the current player. In infinite mode the slot is random in 0 to 51, so only
	/// the first deck's templates come up and a card can repeat. Otherwise newCardNumber picks a
	/// slot not yet used since the last InitializeNumberOfCards.
	/// </summary>
	public void drawCard(float minX, float minY, float maxX, float maxY, float axis, float speed, CardInHand cardInHand) {
        if (enableInfiniteCards)
        {
            index = Random.Range(0, maxNumberofCards);
        }
        else
        {
            index = newCardNumber(maxNumberofCards * CardSettings.getNumberOfDeck());
        }


        // If the chosen slot is empty, the draw walks forward until it reaches a filled slot and
        // instantiates that one. The walk wraps from the last slot back to 0.
        if (cards[index] != null)
        {
            yourCard = Instantiate(cards[index]) as GameObject;
        } else {
            while (cards[index] == null)
            {
                if (index < cards.Length - 1)
                {
                    index++;
                }
                else
                {
                    index = 0;
                }

                // A MissingReferenceException here is only logged in debug mode, and the walk
                // keeps going.
                try
                {
                    if (cards[index] != null)
                    {
                        yourCard = Instantiate(cards[index]) as GameObject;
                    }
                }
                catch (MissingReferenceException) {
                    if (EnableDebugMode) {
                        Debug.Log("No reference in this card.");
                    }
                }

                if (EnableDebugMode)
                {
                    Debug.Log("Card already taken. Repeating...");
                }
            }
        }

        // The clone starts at the draw's start point, and CardPosition later moves it toward
        // (maxX, maxY).
        yourCard.transform.position = new Vector3(minX, minY, 0);
        yourCard.transform.localScale = new Vector3(scaleX, scaleY, 0f);

        // Only the first CardPosition and first SpriteRenderer on the clone are used, so each card
        // prefab must carry both.
        position = yourCard.GetComponents<CardPosition>();
        SpriteRenderer[] renderer = yourCard.GetComponents<SpriteRenderer>();

        if (EnableDebugMode)
        {
            Debug.Log("Card drawn : " + position[0].getCardNumber() + " (" + position[0].gameObject.name + ")");
        }

        if (EnableDebugMode)
        {
            Debug.Log("Card remaining on this deck: " + (cardsRemainingOnDeck - 1));
        }

        // Passing false keeps CardPosition's flip branch off. The card's facing then comes only
        // from axis: below 90 shows the front, and 90 or more shows the back.
        position[0].setDrawFromDeck(false);
        position[0].setX(minX);
        position[0].setY(minY);
        position[0].setAxisY(axis);
        position[0].setEndPositionX(maxX);
        position[0].setEndPositionY(maxY);
        position[0].setDrawSpeed(speed);

        renderer[0].sortingOrder = order;
        order++;

        // The value goes to the total of whichever player Player.GetCurrentPlayer returns.
        cardInHand.SetPlayerCardValueTotal(position[0].getCardNumber(), Player.GetCurrentPlayer());

        cardsRemainingOnDeck--;
}

    /// <summary>
    /// Draws the card at the given index from the Card Deck for the given player and pair.
    /// </summary>
    public void drawCard(float minX, float minY, float maxX, float maxY, float axis, float speed, CardInHand cardInHand,
                         int playerIndex, int dummyValue, int pairIndex)
    {
        // In infinite mode, the caller's dummyValue is used directly as the slot, so it must lie
        // within the cards array. Otherwise the slot comes from newCardNumber, as in the other
        // draws.
        if (enableInfiniteCards)
        {
            index = dummyValue;
        }
        else
        {
            index = newCardNumber(maxNumberofCards * CardSettings.getNumberOfDeck());
        }

        if (cards[index] != null)
        {
            yourCard = Instantiate(cards[index]) as GameObject;
        }
        else
        {
            while (cards[index] == null)
            {
                if (index < cards.Length - 1)
                {
                    index++;
                }
                else
                {
                    index = 0;
                }

                try
                {
                    if (cards[index] != null)
                    {
                        yourCard = Instantiate(cards[index]) as GameObject;
                    }
                }
                catch (MissingReferenceException)
                {
                    if (EnableDebugMode)
                    {
                        Debug.Log("No reference in this card.");
                    }
                }

                if (EnableDebugMode)
                {
                    Debug.Log("Card already taken. Repeating...");
                }
            }
        }

        yourCard.transform.position = new Vector3(minX, minY, 0);
        yourCard.transform.localScale = new Vector3(scaleX, scaleY, 0f);

        position = yourCard.GetComponents<CardPosition>();
        SpriteRenderer[] renderer = yourCard.GetComponents<SpriteRenderer>();

        if (EnableDebugMode)
        {
            Debug.Log("Card drawn : " + position[0].getCardNumber() + " (" + position[0].gameObject.name + ")");
        }

        if (EnableDebugMode)
        {
            Debug.Log("Card remaining on this deck: " + (cardsRemainingOnDeck - 1));
        }
        position[0].setDrawFromDeck(false);
        position[0].setX(minX);
        position[0].setY(minY);
        position[0].setAxisY(axis);
        position[0].setEndPositionX(maxX);
        position[0].setEndPositionY(maxY);
        position[0].setDrawSpeed(speed);

        renderer[0].sortingOrder = order;
        order++;

            // The value is credited to the given player index and pile pairIndex rather than to
            // the current player.
            cardInHand.SetPlayerCardValueTotal(position[0].getCardNumber(), playerIndex, pairIndex);

            cardsRemainingOnDeck--;
    }

    /// <summary>
    /// Same flow as drawCard, except the drawn value is added to the dealer's total instead of a
    /// player's.
    /// </summary>
    public void drawDealerCard(float minX, float minY, float maxX, float maxY, float axis, float speed, CardInHand cardInHand)
    {
        if (enableInfiniteCards)
        {
            index = Random.Range(0, maxNumberofCards);
        }
        else
        {
            index = newCardNumber(maxNumberofCards * CardSettings.getNumberOfDeck());
        }


        if (cards[index] != null)
        {
            yourCard = Instantiate(cards[index]) as GameObject;
        }
        else
        {
            while (cards[index] == null)
            {
                if (index < cards.Length - 1)
                {
                    index++;
                }
                else
                {
                    index = 0;
                }

                try
                {
                    if (cards[index] != null)
                    {
                        yourCard = Instantiate(cards[index]) as GameObject;
                    }
                }
                catch (MissingReferenceException)
                {
                    if (EnableDebugMode)
                    {
                        Debug.Log("No reference in this card.");
                    }
                }

                if (EnableDebugMode)
                {
                    Debug.Log("Card already taken. Repeating...");
                }
            }

        }

        yourCard.transform.position = new Vector3(minX, minY, 0);
        yourCard.transform.localScale = new Vector3(scaleX, scaleY, 0f);

        position = yourCard.GetComponents<CardPosition>();
        SpriteRenderer[] renderer = yourCard.GetComponents<SpriteRenderer>();

        if (EnableDebugMode)
        {
            Debug.Log("Card drawn : " + position[0].getCardNumber() + " (" + position[0].gameObject.name + ")");
        }

        if (EnableDebugMode)
        {
            Debug.Log("Card remaining on this deck: " + (cardsRemainingOnDeck - 1));
        }

        position[0].setDrawFromDeck(false);
        position[0].setX(minX);
        position[0].setY(minY);
        position[0].setAxisY(axis);
        position[0].setEndPositionX(maxX);
        position[0].setEndPositionY(maxY);
        position[0].setDrawSpeed(speed);

        renderer[0].sortingOrder = order;
        order++;

        cardInHand.SetDealerCardValueTotal(position[0].getCardNumber());

        cardsRemainingOnDeck--;
    }

    public string getMessageFromDeck () {
		return "This is CARD DECK from " + gameObject.name;
	}

	/// <summary>
	/// Returns the public cardDrawn field, which the draw methods in this class do not write.
	/// </summary>
	public int getCardNumberFromDeck () {
		return cardDrawn;
	}

	/// <summary>
	/// Picks a random slot in 0 to max-1 and retries until it finds one not already in numbers,
	/// then records it. numbers must exist, so InitializeNumberOfCards has to run first. With max
	/// 52 and 51 slots taken, each try has a 1 in 52 chance of success.
	/// </summary>
	public int newCardNumber(int max) {
		int n = 0;
		bool generating_n = true;

		while (generating_n) {
			n = Random.Range (0, max);

			if (!numbers.Contains (n)) {
				numbers.Add (n);
				generating_n = false;
			}
		}
		
		return n;
	}

	/// <summary>
	/// Resets both the shared count and the used-slot list. Call it before drawing without infinite
	/// cards, and again to start a fresh set of slots.
	/// </summary>
	public static void InitializeNumberOfCards () {      
		cardsRemainingOnDeck = maxNumberofCards * CardSettings.getNumberOfDeck();
		numbers = new System.Collections.ArrayList ();
	}

	public static int cardsRemaining () {
		return cardsRemainingOnDeck;
	}

}
