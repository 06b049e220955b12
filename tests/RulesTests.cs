/*
 * Checks the blackjack rules on a game opened through the setup form: settling each seat against
 * the dealer, when the dealer draws and busts, turn order, the finite shoe, twenty-one, split
 * pairs, and the helpers that spawn decks and count cards. Hands sets totals directly instead of
 * dealing cards, so each settle test depends only on the numbers given. SettleAll then calls
 * Compute once per player, and the status text is expected to gain one line per seat.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RulesTests : Table {

	/// <summary>Opens a game (before any card is dealt), takes each player's bet and gives the hands.</summary>
	private static void Hands (int dealer, params int[] players) {
		Setup (players.Length.ToString (), "1", "500");
		Hand.SetDealerCardValueTotal (dealer);
		// Each bet is deducted before the total is set, as in a dealt round. The expected money
		// implies a bet of 10 from each 500 purse.
		for (int p = 0; p < players.Length; p++) {
			CardSettings.deductPlayerBet (p);
			Hand.SetPlayerCardValueTotal (players [p], p);
		}
	}

	private static void SettleAll () {
		ResultDraw result = Find<ResultDraw> ();
		for (int p = 0; p < CardSettings.getNumberOfPlayer (); p++) {
			result.Compute ();
		}
	}

	private static int[] Money () {
		return Enumerable.Range (0, CardSettings.getNumberOfPlayer ()).Select (CardSettings.getPlayerMoney).ToArray ();
	}

	[Fact]
	public void SettlingPaysWinsAndTwentyOnesAndRevertsPushes () {
		// Against a dealer 17: 18 wins (510), 16 loses (490), 17 pushes and gets its bet back
		// (500), and 25 busts (490). Seat 4 gets ten and ace and wins 515, one and a half times
		// the bet. Winners' streaks reach 2.
		Hands (17, 18, 16, 17, 25, 0);
		// The three-argument form sets one card slot of a seat, here cards 0 and 1 of seat 4,
		// which is21 then checks.
		Hand.SetPlayerCardValueTotal (10, 4, 0);
		Hand.SetPlayerCardValueTotal (1, 4, 1);
		Hand.is21 (4);
		SettleAll ();
		Assert.EndsWith ("STATUS\nWIN\nLOSE\nPUSH\nBUST!\nWIN\n", ResultDraw.GetStatusResult ());
		Assert.Equal (new[] { 510, 490, 500, 490, 515 }, Money ());
		Assert.Equal (new[] { 2, 1, 1, 1, 2 }, Enumerable.Range (0, 5).Select (CardInHand.GetStreak));
		Assert.True (ResultDraw.isGameOver ());
	}

	[Fact]
	public void DealerBustPaysAllButABust () {
		// The dealer busts at 23, so a low 12 still wins, but a player's own 22 busts and loses.
		Hands (23, 12, 22);
		SettleAll ();
		Assert.EndsWith ("WIN\nBUST!\n", ResultDraw.GetStatusResult ());
		Assert.Equal (new[] { 510, 490 }, Money ());
	}

	[Fact]
	public void TwentyOnePayoutIsForTheSettledPlayerNotTheLastSeat () {
		Hands (17, 0, 18);
		Hand.SetPlayerCardValueTotal (10, 0, 0);
		Hand.SetPlayerCardValueTotal (1, 0, 1);
		Hand.is21 (0);
		// The turn moves to seat 1 before settling. Seat 0 must still get the 515 twenty-one
		// payout, and seat 1 must keep its own 18.
		Player.ChangePlayer (1);
		SettleAll ();
		Assert.Equal (new[] { 515, 510 }, Money ());
		Assert.Equal (18, Hand.GetPlayerCardValueTotal (1));
	}

	[Fact]
	public void NobodyWithMoneyIsGameOver () {
		Hands (17, 18);
		// With the minimum raised to 1000, a second deduction empties seat 0's remaining 490 to
		// exactly 0, so no one can bet. The status is then eight empty lines and the game-over
		// message.
		CardSettings.updateMinimumBet (1000);
		CardSettings.deductPlayerBet (0);
		Assert.Equal (0, CardSettings.getPlayerMoney (0));
		SettleAll ();
		Assert.True (CardSettings.isAllPlayersGotNoMoney ());
		Assert.Equal ("\n\n\n\n\n\n\n\nALL PLAYERS LOST. GAME OVER...", ResultDraw.GetStatusResult ());
	}

	[Fact]
	public void DealerDrawsBelowSixteenAndBustsOnceAtTwentyTwo () {
		Setup ("2", "1", "500");
		Dealer dealer = Find<Dealer> ();
		// One draw takes a card from the shared count (52 to 51) and gives the dealer a positive
		// total.
		dealer.DrawCard (Hand, Find<Bet> ().deck);
		Assert.Equal ("Dealing...", dealer.Status ());
		Assert.Equal (51, CardDeck.cardsRemaining ());
		Assert.True (Hand.GetDealerCardValueTotal () > 0);
		Hand.SetDealerCardValueTotal (22);
		// At 22, two more calls must play the bust sound only once and mark the dealer done.
		dealer.DrawCard (Hand, Find<Bet> ().deck);
		dealer.DrawCard (Hand, Find<Bet> ().deck);
		Assert.Equal ("BUST!", dealer.Status ());
		Assert.Equal (1, dealer.bustSFX.plays);
		Assert.True (dealer.isDealerDoneDealing ());
	}

	[Fact]
	public void DealerStandsAtSixteen () {
		Setup ("2", "1", "500");
		Dealer dealer = Find<Dealer> ();
		Hand.SetDealerCardValueTotal (16);
		// The loop stops after 50 calls, so a dealer that never finishes fails the assertion
		// instead of hanging. At 16 no card is taken, and all 52 remain.
		for (int call = 0; call < 50 && !dealer.isDealerDoneDealing (); call++) {
			dealer.DrawCard (Hand, Find<Bet> ().deck);
		}
		Assert.True (dealer.isDealerDoneDealing ());
		Assert.Equal (52, CardDeck.cardsRemaining ());
		dealer.DrawCard (Hand, Find<Bet> ().deck);
		Assert.Equal ("Done dealing.", dealer.Status ());
	}

	[Fact]
	public void TurnsGoInOrderAndTheLastSeatStaysLast () {
		CardSettings.setNumberOfPlayer (3);
		Player.Reset ();
		// With three seats, the turn goes 0 to 1 to 2 and then wraps to 0. isLast stays true after
		// the wrap.
		Player.ChangePlayer ();
		Assert.False (Player.isLast ());
		Player.ChangePlayer ();
		Assert.Equal (2, Player.GetCurrentPlayer ());
		Assert.True (Player.isLast ());
		Player.ChangePlayer ();
		Assert.Equal (0, Player.GetCurrentPlayer ());
		Assert.True (Player.isLast ());
	}

	[Fact]
	public void FiniteShoeNeverRepeatsACardAcrossBothDecks () {
		Setup ("2", "1", "500");
		CardDeck[] decks = { Find<Bet> ().deck, Find<Distribute> ().dealerDeck };
		// Alternating the player's deck and the dealer's deck empties the one shared count. The 52
		// cards have distinct names, and their values sum to 4 × (1 through 9 plus four ten-valued
		// ranks) = 4 × 85 = 340, so aces count 1 here.
		for (int draw = 0; draw < 52; draw++) {
			if (draw % 2 == 0) {
				decks [0].drawCard (0f, 0f, 0f, 0f, 0f, 0f, Hand);
			} else {
				decks [1].drawDealerCard (0f, 0f, 0f, 0f, 0f, 0f, Hand);
			}
		}
		Assert.Equal (0, CardDeck.cardsRemaining ());
		Assert.Equal (52, Engine.Objects.Where (o => o.GetComponent<CardPosition> () != null).Select (o => o.name).Distinct ().Count ());
		Assert.Equal (4 * (1 + 2 + 3 + 4 + 5 + 6 + 7 + 8 + 9 + 10 * 4), Hand.GetPlayerCardValueTotal (0) + Hand.GetDealerCardValueTotal ());
	}

	[Fact]
	public void OnlyATenAndAnAceMakeTwentyOne () {
		Setup ("3", "1", "500");
		// Ace plus ten in seat 0 is twenty-one and its total becomes 21, while two tens in seat 1
		// are only 20.
		Hand.SetPlayerCardValueTotal (1, 0, 0);
		Hand.SetPlayerCardValueTotal (10, 0, 1);
		Hand.SetPlayerCardValueTotal (10, 1, 0);
		Hand.SetPlayerCardValueTotal (10, 1, 1);
		Assert.True (Hand.is21 (0));
		Assert.Equal (21, Hand.GetPlayerCardValueTotal (0));
		Assert.False (Hand.is21 (1));
		Assert.Equal (20, Hand.GetPlayerCardValueTotal (1));
	}

	[Fact]
	public void PairsSplitIntoPilesThatTakeCards () {
		Setup ("2", "1", "500");
		SplitResult pair = Find<SplitResult> ();
		// Only equal values form a pair. After splitting seat 1's 8s and adding a 3 to pile 1,
		// pile 0 holds 8 and pile 1 holds 11 in one card. Adding 15 to pile 0 makes 23, so seat 1
		// busts, while seat 0, with nothing set, loses to the dealer's 17.
		Assert.False (pair.isPairHaveSameValues (8, 9, 0));
		Assert.True (pair.isPairHaveSameValues (8, 8, 0));
		pair.SplitCard (1);
		pair.AddNewCard (1, 1, 3);
		Assert.Equal (8, pair.GetAllCardValues (1, 0));
		Assert.Equal (11, pair.GetAllCardValues (1, 1));
		Assert.Equal (1, pair.Length (1));
		pair.AddNewCard (1, 0, 15);
		Hand.SetDealerCardValueTotal (17);
		SettleAll ();
		Assert.EndsWith ("STATUS\nLOSE\nBUST!\n", ResultDraw.GetStatusResult ());
	}

	[Fact]
	public void DeckSpawnerMakesOneDeckEachSelected () {
		// Three decks chosen in setup give three spawned objects named in order, and getDeck
		// returns one that is live in the scene.
		Setup ("2", "3", "500");
		DeckSpawner spawner = new GameObject ("Deck Spawner").AddComponent<DeckSpawner> ();
		spawner.deck = Engine.MakePrefab (new GameObject ("Deck"));
		spawner.setDeck ();
		Assert.Equal (new[] { "Deck no. 1", "Deck no. 2", "Deck no. 3" }, DeckSpawner.cards.Select (d => d.name));
		Assert.Contains (spawner.getDeck (2), Engine.Objects);
	}

	[Fact]
	public void CardsRemainingCountsDownAndHidesBehindTheCustomDialog () {
		// Two decks start the count at 104, and one deduct shows 103 after a frame. With the label
		// as the custom dialog's background, opening that dialog blanks it to a single space.
		Setup ("2", "2", "500");
		GUIText label = new GameObject ("Cards Remaining").AddComponent<GUIText> ();
		CardsRemaining remaining = label.gameObject.AddComponent<CardsRemaining> ();
		remaining.text = label;
		Engine.Step ();
		Assert.Equal ("Cards Remaining: 104", label.text);
		remaining.deduct ();
		Engine.Step ();
		Assert.Equal ("Cards Remaining: 103", label.text);
		Scene.Dialog.setTextGUI (Find<Bet> ().shadow);
		Scene.Dialog.setGameObjectBackground (label.gameObject);
		Scene.Dialog.toggleCustomDialog ("Leave?");
		Engine.Step ();
		Assert.Equal (" ", label.text);
	}

	[Fact]
	public void PileKnowsTheDecksOnceStarted () {
		// Pile takes the deck count from setup during its first step, here 4.
		Setup ("2", "4", "500");
		new GameObject ("Pile").AddComponent<Pile> ();
		Engine.Step ();
		Assert.Equal (4, Pile.getNumberOfDecks ());
	}
}
