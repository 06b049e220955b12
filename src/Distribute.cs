/*
 * Deals the opening hand on a timer, one step every secondsBetweenSpawn. It gives a first card to
 * each player, then a second card to each, then one dealer card. A player out of money gets no
 * card but still uses a step. One interval after the dealer's card, it selects player 0, places
 * the camera and sets the flag that Bet waits for.
 */
using UnityEngine;

public class Distribute : MonoBehaviour {
		private int index;
		private float cardOffset;
		private int pair;
		private bool distribute = false;
		public CardDeck dealerDeck;
		public CardDeck deck;
		public CardInHand cardInHand;
		public Transform currentPos;
		public Transform dealerPos;
		public Transform[] playerPos;
		public bool disableCameraMove;
		public float secondsBetweenSpawn = 3.0f;
		public float spawnNextTimer;
		public float spawnStartTimer;
		public AudioSource cardFlip;

		void Start () {
			index = 0;
			cardOffset = 0f;
			pair = 1;  
			distribute = false;
		}

		void Update () {
				spawnNextTimer = Time.time - spawnStartTimer;
				// Runs at most once per interval, until index passes the dealer's turn.
				if (index < CardSettings.getNumberOfPlayer () + 1 && spawnNextTimer >= secondsBetweenSpawn) {
				if (index < CardSettings.getNumberOfPlayer ()) {
					if (pair == 1) {
							// Bets are taken only on the first pass.
							CardSettings.deductPlayerBet (index);
							CardSettings.resetBetAmount (index);
					}
					if (!disableCameraMove) {
							float x = playerPos [index].position.x - 8.55f + 1.47f;
							currentPos.position = new Vector3 (x, playerPos [index].position.y, currentPos.position.z); 
					}
				} 

				if (pair == 1) {
						if (CardSettings.isThereMoneyLeft (index) == false) {
								index++;
						} else {
							cardFlip.Play ();
							deck.drawCard (currentPos.position.x, currentPos.position.y, playerPos [index].position.x - 8.55f + cardOffset, /* current pos, dist pos */
								currentPos.position.y, 0f, -0.5f, cardInHand, index, 0, 0);
							index++;
					}

					// After the last player, the second pass restarts at player 0 with cards 0.5
					// further right.
					if (index == CardSettings.getNumberOfPlayer ()) {
						pair = 2;
						index = 0;
						cardOffset = 0.5f;  
					}
				} else if (pair == 2) {
					if (index < CardSettings.getNumberOfPlayer ()) {
						if (CardSettings.isThereMoneyLeft (index) == false) {
							index++;
						} else {
							cardFlip.Play ();
							deck.drawCard (currentPos.position.x, currentPos.position.y, playerPos [index].position.x - 8.55f + cardOffset, /* current pos, dist pos */
								currentPos.position.y, 0f, -0.5f, cardInHand, index, 11, 1);
							index++;
					}
				} else if (index == CardSettings.getNumberOfPlayer ()) {
						cardFlip.Play ();
						dealerDeck.drawDealerCard (dealerPos.position.x, dealerPos.position.y - 3.25f, dealerPos.position.x - 8.55f, /* current pos, dist pos */
								dealerPos.position.y - 3.25f, 0f, -0.5f, cardInHand);
						index++;
					}
				}
				spawnStartTimer = Time.time;
				spawnNextTimer = 0.0f;
				} else if (index >= CardSettings.getNumberOfPlayer () && spawnNextTimer >= secondsBetweenSpawn) {
						if (distribute == false) {
							Player.ChangePlayer (0);
						}
						float x = playerPos [Player.GetCurrentPlayer ()].position.x - 8.55f + 1.47f;
						currentPos.position = new Vector3 (x, playerPos [Player.GetCurrentPlayer ()].position.y, currentPos.position.z); 
						distribute = true;
				}
		}

		public bool isCardDistributed () {
			return (distribute);
		}
}
