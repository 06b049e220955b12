using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts each test on a fresh settings file with a seeded random, and drives the built scenes
/// with clicks, typed text and game time.
/// </summary>
public abstract class Table {

	protected Table () {
		Engine.PrefsFile = Path.Combine (Path.GetTempPath (), Path.GetRandomFileName ());
		Engine.Reachability = null;
		UnityEngine.Random.Seed (7);
		Scene.Dialog.reset ();
		Scenes.Register ();
	}

	protected static string Screen {
		get { return Engine.Screen (); }
	}

	protected static void Begin (string scene) {
		Engine.Begin (scene);
		Engine.Step ();
	}

	protected static void Click (string caption) {
		Assert.True (Engine.Click (caption), caption + " is not on screen:\n" + Screen);
		Engine.Step ();
		Engine.Step ();
	}

	protected static void Type (int field, string text) {
		Assert.True (Engine.Type (field, text));
		Engine.Step ();
	}

	protected static T Find<T> () where T : Component {
		return Engine.Find<T> ();
	}

	protected static CardInHand Hand {
		get { return Find<CardInHand> (); }
	}

	/// <summary>Fills in the setup dialog and presses OK.</summary>
	protected static void Setup (string players, string decks, string money) {
		Begin ("Main Menu Scene");
		Click ("GAME SETUP");
		Type (1, players);
		Type (2, decks);
		Type (3, money);
		Click ("OK");
	}

	/// <summary>Starts a game from the menu and waits until every card is dealt.</summary>
	protected static void Play (int players = 2) {
		Setup (players.ToString (), "1", "500");
		Engine.Run (3f * (2 * players + 2));
	}
}
