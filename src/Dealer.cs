/*
 * Plays the dealer's hand one call at a time. Bet calls DrawCard each second during the dealer
 * phase and watches isDealerDoneDealing before computing results. Status feeds the dealer action
 * text on screen.
 */
using UnityEngine;

public class Dealer : MonoBehaviour {
		public CardDeck deck;
		private string status = "";
		private bool isDealerDone;
		public Transform dealerPos;
		public AudioSource bustSFX;
		public AudioSource cardFlip;
		private float cardOffset;

		void Start () {
			status = "Waiting...";
			isDealerDone = false;
			cardOffset = 0.5f;
		}

		/// <summary>
		/// Below 16 it draws, or finishes if the deck is empty, and each card lands 0.5 further
		/// right. From 16 to 21 it never draws. Each call then has a 39% chance to finish, since
		/// Random.Range(0, 100) gives 0 to 99 and 61 to 99 end the hand. At 22 or more it busts and
		/// plays the sound only on the first such call.
		/// </summary>
		public void DrawCard (CardInHand cardInHand, CardDeck deck) {
			if (cardInHand.GetDealerCardValueTotal () < 22) {
					if (isDealerDone == false) {
						if (cardInHand.GetDealerCardValueTotal () >= 16) {
							int x = Random.Range (0, 100);
							if (x > 60)
									isDealerDone = true;
						} else {
								if (CardDeck.cardsRemaining () > 0) {
										cardFlip.Play ();
										deck.drawDealerCard (dealerPos.position.x, dealerPos.position.y - 0.5f, dealerPos.position.x - 9.02f + cardOffset, /* current pos, dist pos */
											dealerPos.position.y - 0.5f, 0f, -0.5f, cardInHand);
										status = "Dealing...";
			 							cardOffset += 0.5f;
							} else {
									isDealerDone = true;
							}
						}
					} else {
							status = "Done dealing.";
					}
			} else {
				if (isDealerDone == false) {
					bustSFX.Play ();
				}
			   status = "BUST!";
			   isDealerDone = true;
			}
		}

		public bool isDealerDoneDealing () {
			return (isDealerDone);
		}

		public string Status () {
			return (status);
		}
}
