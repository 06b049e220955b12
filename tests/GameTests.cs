/*
 * Plays the game frame by frame and checks dealing, betting, turns, busts, blackjack, round
 * results, skipping a broke player, the menu, the network label, the final ad and the table
 * trigger. Each test begins with Setup or Play from Table, drives the game with Click,
 * Engine.Click plus Engine.Step, or Engine.Run, and checks the printed Screen and the static state
 * of Hand, Player, CardSettings and CardDeck, which it can also set directly to force a case.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Table {

	/// <summary>
	/// Prefabs were taken out of the scene, so only cards copied in for play have a CardPosition
	/// here, listed in the order they were added.
	/// </summary>
	private static CardPosition[] Cards () {
		return Engine.Objects.Select (o => o.GetComponent<CardPosition> ()).Where (c => c != null).ToArray ();
	}

	[Fact]
	public void DealingGivesEachPlayerTwoCardsThenTheDealerOne () {
		Setup ("2", "1", "500");
		// 3.5 seconds is 175 frames, enough for one card; 14 seconds more deals two per player and
		// one to the dealer, 5 of 52, leaving 47.
		Engine.Run (3.5f);
		Assert.Single (Cards ());
		Assert.Contains ("CARDS REMAINING: 51", Screen);
		Engine.Run (14f);
		Assert.Contains ("PLAYER 1's CASH IN HAND: $490\nPLAYER 1's BET: $10\nCARDS REMAINING: 47", Screen);
		CardPosition[] cards = Cards ();
		// Seats 1 and 2 each get a card at x 0 and 10, then a second 0.5 to its right, and the
		// dealer's card lands at y 3.
		Assert.Equal (new[] { "0,0", "10,0", "0.5,0", "10.5,0", "0,3" }, cards.Select (c => c.transform.position.x.ToString ("0.##") + "," + c.transform.position.y));
		Assert.Equal (5, cards.Select (c => c.name).Distinct ().Count ());
		Assert.Equal (cards [0].cardNumber + cards [2].cardNumber, Hand.GetPlayerCardValueTotal (0));
		Assert.Equal (cards [1].cardNumber + cards [3].cardNumber, Hand.GetPlayerCardValueTotal (1));
		Assert.Equal (cards [4].cardNumber, Hand.GetDealerCardValueTotal ());
	}

	[Fact]
	public void ChipsSetTheStepAndBetsMoveMoneyUntilDone () {
		Play ();
		// With the $50 chip a raise adds 50: bet 10 becomes 60 and cash 490 becomes 440; the $5
		// chip then lowers it to 55 and 445.
		Click ("$50");
		Click ("RAISE +50");
		Assert.Contains ("PLAYER 1's CASH IN HAND: $440\nPLAYER 1's BET: $60", Screen);
		Click ("$5");
		Click ("LOWER BET");
		Assert.Contains ("PLAYER 1's CASH IN HAND: $445\nPLAYER 1's BET: $55", Screen);
		CardSettings.changePlayerBet (0, 1000, true);
		Engine.Step ();
		Assert.Contains ("PLAYER 1's CASH IN HAND: $5\nPLAYER 1's BET: $495", Screen);
		Click ("DONE");
		Assert.Contains ("[HIT]", Screen);
		Assert.DoesNotContain ("[DONE]", Screen);
	}

	[Fact]
	public void HitDrawsACardToTheCurrentSeat () {
		Play ();
		Click ("DONE");
		int before = Hand.GetPlayerCardValueTotal (0);
		Click ("HIT");
		CardPosition drawn = Cards ().Last ();
		Assert.Equal (before + drawn.cardNumber, Hand.GetPlayerCardValueTotal (0));
		Assert.Equal (6, Cards ().Length);
		Assert.Contains ("CARDS REMAINING: 46", Screen);
	}

	[Fact]
	public void StayPassesTheTurnAndTheViewThenStartsTheDealer () {
		Play ();
		Click ("DONE");
		// Engine.Click with one Step shows the state right after STAY: the turn is player 2's and
		// the camera x is seat 2's 18.55 less 7.08, that is 11.47.
		Engine.Click ("STAY");
		Engine.Step ();
		Assert.Equal (1, Player.GetCurrentPlayer ());
		Assert.Equal (8.55f + 10f - 7.08f, Find<Camera> ().transform.position.x, 3);
		Engine.Step ();
		Assert.Contains ("(Pointer at 8, -1.5)", Screen);
		Click ("DONE");
		Click ("STAY");
		Engine.Run (1.1f);
		Assert.Contains ("Dealing...", Screen);
		Assert.Equal (6, Cards ().Length);
	}

	[Fact]
	public void BustShowsItsBadgeAndPassesTheTurn () {
		Play ();
		Click ("DONE");
		// With a total of 21, any hit of 1 or more reaches at least 22.
		Hand.SetPlayerCardValueTotal (21, 0);
		Click ("HIT");
		Engine.Run (0.5f);
		Assert.Contains ("(BUST badge 1 at 0.5, -1.5)", Screen);
		Assert.DoesNotContain ("[HIT]", Screen);
		Engine.Run (1f);
		Assert.Equal (1, Player.GetCurrentPlayer ());
		Assert.Contains ("Player 2: ", Screen);
		Assert.Contains ("PLAYER 2's CASH IN HAND: $490\n", Screen);
	}

	[Fact]
	public void TenAndAceShowTheBlackjackBadgeAndPassTheTurn () {
		Play ();
		// Player 1's two cards become 10 and 1, which the game scores as 21, a blackjack.
		Hand.SetPlayerCardValueTotal (10, 0, 0);
		Hand.SetPlayerCardValueTotal (1, 0, 1);
		Click ("DONE");
		Engine.Run (0.5f);
		Assert.Contains ("(BLACKJACK badge 1 at 0.5, -1.5)", Screen);
		Assert.Equal (21, Hand.GetPlayerCardValueTotal (0));
		Engine.Run (1f);
		Assert.Equal (1, Player.GetCurrentPlayer ());
		Hand.SetPlayerCardValueTotal (10, 1, 0);
		Hand.SetPlayerCardValueTotal (1, 1, 1);
		Click ("DONE");
		Engine.Run (10f);
		Assert.Contains ("ROUND 1 RESULT:\n\nPLAYER\n1\n2\n", Screen);
		Assert.Contains ("STATUS\nWIN\nWIN\n", Screen);
	}

	[Fact]
	public void RoundIsSettledThenTheNextDrawsFromTheSameShoe () {
		Play ();
		Click ("DONE");
		Click ("STAY");
		Click ("DONE");
		Click ("STAY");
		Engine.Run (10f);
		string screen = Screen;
		// Whatever the shoe gives, the dealer ends at 16 or more, and a total of 22 or more shows
		// BUST! instead of Done dealing.
		Assert.True (Hand.GetDealerCardValueTotal () >= 16);
		Assert.Contains (Hand.GetDealerCardValueTotal () >= 22 ? "BUST!" : "Done dealing.", screen);
		Assert.Contains ("ROUND 1 RESULT:\n\nPLAYER\n1\n2\n", screen);
		Assert.Contains ("STATUS\nLOSE\nLOSE\n", screen);
		Assert.Contains ("TOTAL\n$490\n$490\n", screen);
		Assert.Contains ("STREAK\n0\n0\n", screen);
		Assert.Contains ("Next round...", screen);
		Assert.Equal (0.65f, Find<Bet> ().resultView.rect.width, 3);
		Assert.DoesNotContain ("TOGGLE SCORE BOARD", screen);
		int left = CardDeck.cardsRemaining ();
		Click ("NEXT DRAW");
		Engine.Run (18f);
		Assert.Equal (2, CardSettings.CurrentRound ());
		// The second round's $10 bet takes cash from 490 to 480, and the deal uses 5 more cards
		// from the same shoe.
		Assert.Contains ("PLAYER 1's CASH IN HAND: $480\nPLAYER 1's BET: $10\nCARDS REMAINING: " + (left - 5), Screen);
		Click ("TOGGLE SCORE BOARD");
		Assert.Contains ("ROUND 1 RESULT:", Screen);
	}

	[Fact]
	public void PlayerWithNoMoneyIsSkipped () {
		Setup ("3", "1", "500");
		CardSettings.updateMinimumBet (600);
		CardSettings.deductPlayerBet (0);
		CardSettings.updateMinimumBet (10);
		Engine.Run (24f);
		// Player 1 keeps a total of 0, and the 5 cards are two each for players 2 and 3 plus one
		// for the dealer.
		Assert.Equal (0, Hand.GetPlayerCardValueTotal (0));
		Assert.Equal (5, Cards ().Length);
		Assert.Equal (1, Player.GetCurrentPlayer ());
	}

	[Fact]
	public void MainMenuReturnsToTheMenuWithTheSavedSetup () {
		Play ();
		Click ("MAIN MENU");
		Assert.Equal ("Main Menu Scene", Engine.LoadedScene);
		Assert.False (Scene.Dialog.isMenuToggled ());
		Click ("GAME SETUP");
		Assert.Contains ("field 1: 2\n", Screen);
		Assert.Contains ("field 3: 500\n", Screen);
	}

	[Fact]
	public void TableShowsTotalsTheDealersActionAndThePointer () {
		Play ();
		Assert.Contains ("Player 1: " + Hand.GetPlayerCardValueTotal (0) + "\n\nDealer: " + Hand.GetDealerCardValueTotal ()
			+ "\n\nDealer's Action: \nWaiting...", Screen);
		Assert.Contains ("(Pointer at -2, -1.5)", Screen);
	}

	[Theory]
	[InlineData (NetworkReachability.ReachableViaLocalAreaNetwork, "Connection online. (LAN)", true)]
	[InlineData (NetworkReachability.NotReachable, "Connection offline.", false)]
	public void NetworkCheckSetsTheOnlineFlagAndLabel (NetworkReachability reachability, string label, bool online) {
		Engine.Reachability = reachability;
		Setup ("2", "1", "500");
		Assert.Equal (label, Find<CheckNetwork> ().status.text);
		Assert.Equal (online, CheckNetwork.checkOnlineStatus ());
	}

	[Fact]
	public void ShoeRunningLowEndsTheGameWithAnInterstitial () {
		Engine.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Setup ("1", "1", "500");
		CardInHand spare = new GameObject ("Spare Hand").AddComponent<CardInHand> ();
		spare.enableDebugMode = true;
		Engine.Step ();
		// A spare hand in debug mode draws cards out of the shoe until 5 are left.
		while (CardDeck.cardsRemaining () > 5) {
			Find<Bet> ().deck.drawCard (0f, 0f, 0f, 0f, 0f, 0f, spare);
		}
		Engine.Run (18f);
		Hand.SetDealerCardValueTotal (16);
		Click ("DONE");
		Click ("STAY");
		Engine.Run (10f);
		// The next deal takes 3 of those 5 and a dealer total of 16 draws no more, so 2 remain and
		// the game ends.
		Assert.Equal (2, CardDeck.cardsRemaining ());
		Assert.Contains ("FINAL RESULT:", Screen);
		Assert.Contains ("GAME ENDED", Screen);
		Assert.DoesNotContain ("NEXT DRAW", Screen);
		var interstitial = (GoogleMobileAds.Common.StandInInterstitialClient)Find<ResultDraw> ().ad.interstitial;
		Assert.True (interstitial.isLoaded && interstitial.isShown);
	}

	[Fact]
	public void CardsEnteringTheTableAreCounted () {
		Play ();
		// Each of the five dealt cards entered the table's trigger box once, and the table's sound
		// played five times.
		Assert.Equal (5, TriggerSound.count);
		Assert.Equal (5, Find<TriggerSound> ().audio.plays);
		Assert.True (TriggerSound.isCardDistributed ());
	}

	[Fact]
	public void DebugModeHitsARandomValueAndShowsTheMoney () {
		Play ();
		Find<Bet> ().enableDebugMode = true;
		Hand.enableDebugMode = true;
		Find<CardDeck> ().EnableDebugMode = true;
		Click ("DONE");
		Assert.Contains ("MONEY: $490", Screen);
		int before = Hand.GetPlayerCardValueTotal (0);
		Click ("HIT");
		// In debug mode a hit adds a value from 1 to 10 without dealing a card, so 5 cards stay on
		// the table and 47 in the shoe.
		Assert.InRange (Hand.GetPlayerCardValueTotal (0) - before, 1, 10);
		Assert.Equal (5, Cards ().Length);
		Assert.Equal (47, CardDeck.cardsRemaining ());
	}
}
