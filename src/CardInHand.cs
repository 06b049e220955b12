/*
 * Keeps running card totals for each player and the dealer, a log string of each hand's cards, and
 * each player's first two card values for the 21 check. Distribute and Bet add values through the
 * Set methods. Bet reads totals to find busts and calls is21 after betting. Static arrays hold
 * per-player streaks and multipliers, and InitializeStreak must create them before any other
 * streak method runs.
 */
using UnityEngine;

public class CardInHand : MonoBehaviour {
		private int index;
		private int dealerCardValueTotal;
		private int[] playerCardValueTotals;
		private static int[] streak;
		private static int[] bestStreak;
		private static int[] multiplier;
		/// <summary>
		/// Opening cards per player: slots 0 and 1 hold the first and second values. The outer size
		/// is fixed at 8, while the totals and log arrays are sized by the player count.
		/// </summary>
		private int[][] pair;
		private string dealerCard;
		/// <summary>
		/// Entries start as null. C# concatenation treats null as empty, so the first += yields
		/// just the new value text.
		/// </summary>
		private string[] cards;
		private string[] status;
		public GUIText dealer;
		public GUIText player;
		public GUISkin skin;
		public SplitResult result;
		public Bet bet;
		public Dealer deal;
		public bool enableDebugMode;
		private bool isBlackJack = false;

		void Start () {
				pair = new int[8][];
				for (int f = 0; f < 8; f++) {
						pair [f] = new int[2];
				}
				dealerCardValueTotal = 0;
				playerCardValueTotals = new int[CardSettings.getNumberOfPlayer ()];
				cards = new string[CardSettings.getNumberOfPlayer ()];
				for (int n = 0; n < CardSettings.getNumberOfPlayer (); n++) {
						playerCardValueTotals [n] = 0;
				}
				index = Player.GetCurrentPlayer ();
		}

		void OnGUI () {
				if (enableDebugMode == false) {
						// Blanks both GUIText fields, so GetPlayerStatus and GetDealerStatus
						// return a single space outside debug mode.
						dealer.text = " ";
						player.text = " ";
						GUI.skin = skin;
						GUI.Label (new Rect (Adjust.setX (25f, 32f), Adjust.setY (2f, 16f), Adjust.setWidth (32f, 32f), Adjust.setHeight (16f, 16f)), "Player " + (Player.GetCurrentPlayer () + 1) + ": " + playerCardValueTotals [Player.GetCurrentPlayer ()] + "\n\nDealer: "
								+ dealerCardValueTotal + "\n\nDealer's Action: \n" + deal.Status () + "\n");
				}
		}

		/// <summary>
		/// Records a dealt card in its opening-pair slot and adds it to the total. pairIndex must
		/// be 0 or 1.
		/// </summary>
		public void SetPlayerCardValueTotal (int value, int playerIndex, int pairIndex) {
				pair [playerIndex] [pairIndex] = value;
				index = playerIndex;
				cards [playerIndex] += value + " - ";
				playerCardValueTotals [playerIndex] += value;
				print ("Player " + (playerIndex + 1) + " Card Value: " + value);
				print ("Card(s) in hand: " + cards [playerIndex]);
				print ("Total: " + playerCardValueTotals [playerIndex]);
				print ("No. of indexes in pair: " + (pair.Length) + " - " + (pair [playerIndex].Length));
				print ("P ... P");
		}

		/// <summary>
		/// Used for hits. It adds to the total and log but leaves the opening pair as it is, so
		/// is21 keeps judging the first two cards.
		/// </summary>
		public void SetPlayerCardValueTotal (int value, int playerIndex) {
				index = playerIndex;
				cards [playerIndex] += value + " - ";
				playerCardValueTotals [playerIndex] += value;
				print ("Player " + (playerIndex + 1) + " Card Value: " + value);
				print ("Card(s) in hand: " + cards [playerIndex]);
				print ("Total: " + playerCardValueTotals [playerIndex]);
				print ("S ... S");
		}

		public void SetDealerCardValueTotal (int value) {
				dealerCard += value + " - ";
				dealerCardValueTotal += value;
				print ("Dealer Card Value: " + value);
				print ("Card(s) in hand: " + dealerCard);
				print ("Total: " + dealerCardValueTotal);
				print ("...");
		}

		/// <summary>
		/// Sized by the player count at the time of the call, with every entry starting at 1.
		/// </summary>
		public static void InitializeStreak () {
				streak = new int[CardSettings.getNumberOfPlayer ()];
				bestStreak = new int[CardSettings.getNumberOfPlayer ()];
				multiplier = new int[CardSettings.getNumberOfPlayer ()];
				for (int p = 0; p < CardSettings.getNumberOfPlayer (); p++) {
						streak [p] = 1;
						bestStreak [p] = 1;
						multiplier [p] = 1;
				}
		}

		/// <summary>
		/// bestStreak is left as it is.
		/// </summary>
		public static void ResetStreak (int playerIndex) {
				streak [playerIndex] = 1;
				multiplier [playerIndex] = 1;
		}

		public static void RaiseMultiplier (int playerIndex) {
				multiplier [playerIndex]++;
		}

		public static void RaiseStreak (int playerIndex) {
				streak [playerIndex]++;
		}

		public static void RaiseBestStreak (int playerIndex) {
				bestStreak [playerIndex]++;
		}

		public int GetPlayerCardValueTotal (int playerIndex) {
				return (playerCardValueTotals [playerIndex]);
		}

		public int GetDealerCardValueTotal () {
				return (dealerCardValueTotal);
		}

		/// <summary>
		/// Also overwrites index with the current player.
		/// </summary>
		public int GetPlayerIndex () {
				index = Player.GetCurrentPlayer ();
				return (index);
		}

		public int GetCardNumber (int playerIndex, int pairIndex) {
				return (pair [playerIndex] [pairIndex]);
		}

		public static int GetMultiplier (int playerIndex) {
				return (multiplier [playerIndex]);
		}

		public static int GetStreak (int playerIndex) {
				return (streak [playerIndex]);
		}

		public static int GetBestStreak (int playerIndex) {
				return (bestStreak [playerIndex]);
		}

		public string GetPlayerStatus () {
				return (player.text);
		}

		public string GetDealerStatus () {
				return (dealer.text);
		}

		/// <summary>
		/// True for a 10 and a 1 in either order. Aces count as 1 in the totals, so the total of 11
		/// is replaced with 21. isBlackJack holds only the result of the last player checked.
		/// </summary>
		public bool is21 (int playerIndex) {
			if ((pair [playerIndex] [0] == 10 && pair [playerIndex] [1] == 1)
					|| (pair [playerIndex] [0] == 1 && pair [playerIndex] [1] == 10)) {
					playerCardValueTotals [playerIndex] = 21;
					isBlackJack = true;
				} else {
					isBlackJack = false;
				}
				return (isBlackJack);
		}
}
