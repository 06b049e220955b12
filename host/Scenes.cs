/*
 * Builds each scene in code when the engine loads it by name, creating objects and wiring their
 * script fields to each other and to placeholder texts, sounds, skins and sprites. Register has to
 * run before Engine.Begin, because loading looks the builder up by name and fails on an unknown
 * one. The game scene puts the betting, hand, split, dealer and dealing scripts on one object,
 * gives two decks the same 52 card prefabs, and adds the scoreboard, badges, network check and a
 * trigger box over the table.
 */
using UnityEngine;

/// <summary>
/// Builds the three scenes in code, with the objects and field values that the scene files would
/// hold. The art is blank placeholder sprites.
/// </summary>
public static class Scenes {

	private static readonly string[] ranks = { "Ace", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten", "Jack", "Queen", "King" };
	private static readonly string[] suits = { "Spades", "Hearts", "Diamonds", "Clubs" };
	/// <summary>
	/// The order sets the badge rows below: row 0 is BUST and row 4 BLACKJACK.
	/// </summary>
	private static readonly string[] badges = { "BUST", "WIN", "LOSE", "PUSH", "BLACKJACK" };

	public static void Register () {
		Engine.AddScene ("Loading Scene", LoadingScene);
		Engine.AddScene ("Main Menu Scene", MainMenuScene);
		Engine.AddScene ("Game Scene", GameScene);
	}

	/// <summary>
	/// Each call makes a new object with a Transform, named as given, and returns only the
	/// component, so two calls for one type give unrelated objects.
	/// </summary>
	private static T Make<T> (string name) where T : Component, new() {
		return new GameObject (name).AddComponent<T> ();
	}

	private static GameObject Sprite (string name, float x, float y) {
		GameObject shown = new GameObject (name);
		shown.AddComponent<SpriteRenderer> ().sprite = new Sprite { name = "blank" };
		shown.transform.position = new Vector3 (x, y, 0f);
		return shown;
	}

	private static void LoadingScene () {
		Make<Loading> ("Loading").status = Make<GUIText> ("Loading Status");
	}

	private static void MainMenuScene () {
		MainMenuScript menu = Make<MainMenuScript> ("Main Menu");
		menu.buttonSkin = new GUISkin ();
		menu.menuSkin = new GUISkin ();
		menu.menuBackground = Make<GUITexture> ("Menu Background");
		menu.dimBackground = Make<GUITexture> ("Dim Background");
		menu.confirm = Make<AudioSource> ("Confirm Sound");
		menu.cancel = Make<AudioSource> ("Cancel Sound");
		menu.error = Make<AudioSource> ("Error Sound");
		menu.bgm = Make<AudioSource> ("Music");
		menu.ad = Make<AdScript> ("Ads");
		menu.status = Make<GUIText> ("Menu Status");
		menu.title = Sprite ("Title", 0f, 3f);
	}

	private static void GameScene () {
		Camera main = Make<Camera> ("Main Camera");
		main.transform.position = new Vector3 (0f, 0f, -10f);
		Transform dealerPos = new GameObject ("Dealer Seat").transform;
		dealerPos.position = new Vector3 (8.55f, 6.25f, 0f);
		Transform[] seats = new Transform[5];
		for (int i = 0; i < seats.Length; i++) {
			seats [i] = new GameObject ("Seat " + (i + 1)).transform;
			seats [i].position = new Vector3 (8.55f + 10f * i, 0f, 0f);
		}

		Bet bet = Make<Bet> ("Bet");
		// These four share the Bet object with Bet, so a GetComponent from any of them finds the
		// others.
		CardInHand cardInHand = bet.gameObject.AddComponent<CardInHand> ();
		SplitResult pair = bet.gameObject.AddComponent<SplitResult> ();
		Dealer dealer = bet.gameObject.AddComponent<Dealer> ();
		Distribute distribute = bet.gameObject.AddComponent<Distribute> ();
		CardDeck deck = Make<CardDeck> ("Deck");
		CardDeck dealerDeck = Make<CardDeck> ("Dealer Deck");
		ResultDraw result = Make<ResultDraw> ("Result");
		StatusGUI statusGUI = Make<StatusGUI> ("Status");
		GameHUD hud = Make<GameHUD> ("HUD");
		AdScript ad = Make<AdScript> ("Ads");

		AudioSource cardFlip = Make<AudioSource> ("Card Flip Sound");
		AudioSource bustSFX = Make<AudioSource> ("Bust Sound");

		GameObject[] prefabs = new GameObject[52];
		for (int s = 0; s < suits.Length; s++) {
			for (int r = 0; r < ranks.Length; r++) {
				// MakePrefab takes the new card back out of the scene, so the 52 faces neither run
				// nor show until Instantiate copies one in.
				GameObject card = Engine.MakePrefab (Sprite (ranks [r] + " of " + suits [s], 0f, 0f));
				CardPosition position = card.AddComponent<CardPosition> ();
				// Ranks run from Ace, so r + 1 is the value for Ace (1) to Ten (10), while Jack,
				// Queen and King at r 10 to 12 all count 10; the Queen of Hearts, r 11, gets 10.
				position.cardNumber = r < 10 ? r + 1 : 10;
				position.cardFront = new Sprite { name = card.name };
				position.cardBack = new Sprite { name = "Card Back" };
				position.result = result;
				// Without a Collider the table's trigger box would not notice this card's copies
				// entering.
				card.AddComponent<Collider> ();
				// Cards are stored suit by suit at s * 13 + r: Spades fill 0 to 12, and the Ten of
				// Hearts (s 1, r 9) is at 22.
				prefabs [s * 13 + r] = card;
			}
		}
		foreach (CardDeck d in new[] { deck, dealerDeck }) {
			d.enableInfiniteCards = false;
			d.cardsToBeCopied = prefabs;
		}

		bet.scene = "Game Scene";
		bet.secondsToWait = 1f;
		bet.buttonSkin = new GUISkin ();
		bet.chipSkin = new[] { new GUISkin (), new GUISkin (), new GUISkin (), new GUISkin (), new GUISkin () };
		bet.cardInHand = cardInHand;
		bet.result = result;
		bet.pair = pair;
		bet.dealer = dealer;
		bet.card = distribute;
		bet.deck = deck;
		bet.statusGUI = statusGUI;
		bet.playerPos = seats;
		bet.currentPos = main.transform;
		bet.money = Make<GUIText> ("Money");
		bet.shadow = Make<GUIText> ("Money Shadow");
		bet.cardFlip = cardFlip;
		bet.changeSFX = Make<AudioSource> ("Change Sound");
		bet.betSFX = Make<AudioSource> ("Bet Sound");
		bet.bustSFX = bustSFX;
		bet.blackJackSFX = Make<AudioSource> ("Blackjack Sound");
		bet.chipSFX = Make<AudioSource> ("Chip Sound");
		bet.resultView = Make<Camera> ("Result Camera");
		bet.resultView.gameObject.AddComponent<CameraListener> ().border = new GameObject ("Scoreboard Border").transform;

		cardInHand.dealer = Make<GUIText> ("Dealer Total");
		cardInHand.player = Make<GUIText> ("Player Total");
		cardInHand.skin = new GUISkin ();
		// The field named result here takes the SplitResult, not the ResultDraw.
		cardInHand.result = pair;
		cardInHand.bet = bet;
		cardInHand.deal = dealer;

		dealer.deck = deck;
		dealer.dealerPos = dealerPos;
		dealer.bustSFX = bustSFX;
		dealer.cardFlip = cardFlip;

		distribute.dealerDeck = dealerDeck;
		distribute.deck = deck;
		distribute.cardInHand = cardInHand;
		distribute.currentPos = main.transform;
		distribute.dealerPos = dealerPos;
		distribute.playerPos = seats;
		distribute.cardFlip = cardFlip;

		result.cardInHand = cardInHand;
		result.splitResult = pair;
		result.bet = bet;
		result.distribute = distribute;
		result.statusGUI = statusGUI;
		result.name = Make<GUIText> ("Scoreboard Players");
		result.hand = Make<GUIText> ("Scoreboard Values");
		result.result = Make<GUIText> ("Scoreboard Status");
		result.money = Make<GUIText> ("Scoreboard Bets");
		result.total = Make<GUIText> ("Scoreboard Totals");
		result.streak = Make<GUIText> ("Scoreboard Streaks");
		result.onlineStatus = Make<GUIText> ("Round Status");
		result.onlineStatusShadow = Make<GUIText> ("Round Status Shadow");
		result.ad = ad;

		statusGUI.pointer = Sprite ("Pointer", 0f, 0f);
		statusGUI.playerStatus = new GameObject[25];
		for (int row = 0; row < 5; row++) {
			for (int seat = 0; seat < 5; seat++) {
				// The 25 badges are stored row by row at row * 5 + seat and made at x = 10 * seat
				// + 0.5, y -1.5; WIN for seat 3 (row 1, seat 2) is index 7 at x 20.5.
				statusGUI.playerStatus [row * 5 + seat] = Sprite (badges [row] + " badge " + (seat + 1), 10f * seat + 0.5f, -1.5f);
			}
		}

		hud.card = cardInHand;
		hud.bet = bet;
		hud.skin = new[] { new GUISkin (), new GUISkin () };

		CheckNetwork network = Make<CheckNetwork> ("Network");
		network.status = Make<GUIText> ("Network Status");
		network.shade = Make<GUIText> ("Network Status Shade");
		network.seconds = 5f;
		network.setDebug = true;

		GameObject table = new GameObject ("Table");
		table.transform.position = new Vector3 (20f, 0f, 0f);
		// TriggerSound reaches this AudioSource through its audio property, which returns the
		// first AudioSource on the same object.
		table.AddComponent<AudioSource> ();
		Collider trigger = table.AddComponent<Collider> ();
		trigger.isTrigger = true;
		// Centred at x 20, the box spans x -10 to 50, y -10 to 10 and z -5 to 5, which holds all
		// five seats and the dealer's seat; a collider whose object's position enters it makes the
		// engine send OnTriggerEnter to the table's scripts.
		trigger.size = new Vector3 (60f, 20f, 10f);
		table.AddComponent<TriggerSound> ();
	}
}
