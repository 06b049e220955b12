/*
 * Drives the loading scene and the main menu through the Table helpers and checks what each screen
 * shows: the delayed loading message, the dialogs that the menu buttons open and close, the setup
 * form's checks and saved settings, the tutorials and exit dialogs, the menu banner, and the
 * custom dialog's choices. Each test starts on the fresh settings file that the Table constructor
 * picks, so default field values come from an empty file unless Restart copies the test's own file
 * forward.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Table {

	[Fact]
	public void LoadingShowsItsMessageThenTheMenu () {
		Begin ("Loading Scene");
		// Engine.Run advances game time. At 5.9 seconds nothing is drawn yet, and 0.2 more (6.1 in
		// all) must be past the point where the loading text appears. A further 4 seconds must be
		// enough to reach the menu scene.
		Engine.Run (5.9f);
		Assert.Equal ("", Screen);
		Engine.Run (0.2f);
		Assert.Contains ("NOW LOADING...", Screen);
		Engine.Run (4f);
		Assert.Equal ("Main Menu Scene", Engine.LoadedScene);
		Assert.Contains ("[GAME SETUP]", Screen);
	}

	[Fact]
	public void MenuButtonsToggleTheirDialogAndParkTheTitle () {
		Begin ("Main Menu Scene");
		// With no dialog open, the title sits at (0, 3). Opening a dialog hides it, pressing
		// another button swaps one dialog for the other, and pressing the same button again closes
		// it and brings the title back.
		Assert.Contains ("(Title at 0, 3)", Screen);
		Click ("GAME SETUP");
		Assert.Contains ("GAME SETUP MENU", Screen);
		Assert.DoesNotContain ("Title", Screen);
		Click ("TUTORIALS");
		Assert.DoesNotContain ("GAME SETUP MENU", Screen);
		Assert.Contains ("HOW TO PLAY", Screen);
		Click ("TUTORIALS");
		Assert.DoesNotContain ("HOW TO PLAY", Screen);
		Assert.Contains ("(Title at 0, 3)", Screen);
	}

	[Fact]
	public void ButtonsLockWhileALevelLoadsButExitDoesNot () {
		Begin ("Main Menu Scene");
		// Engine.Click is called without the helper's Steps, so the press is only handled in the
		// Step after LoadLevel, while a level is loading. GAME SETUP is expected to be ignored
		// then, while EXIT still opens its dialog.
		Engine.Click ("GAME SETUP");
		Application.LoadLevel ("Main Menu Scene");
		Engine.Step ();
		Assert.False (Scene.Dialog.isMenuToggled ());
		Engine.Click ("EXIT");
		Application.LoadLevel ("Main Menu Scene");
		Engine.Step ();
		Assert.True (Scene.Dialog.isMenuToggled ());
	}

	[Fact]
	public void SetupHintsTheFirstFaultThenStartsTheGame () {
		// Seven players is above the range of 1 to 5, so setup is refused with that hint and the
		// error sound plays once.
		Setup ("7", "1", "500");
		Assert.Contains ("Enter no. of players range from 1 to 5 only!", Screen);
		Assert.Equal (1, Find<MainMenuScript> ().error.plays);
		// The ad component is fetched while the menu is still loaded so that the same object can
		// be checked after OK moves to the game scene.
		AdScript menuAd = Find<AdScript> ();
		// Only field 1 is retyped; decks 1 and bet 500 stay from the refused attempt, and OK then
		// saves all three and starts a full 52-card deck.
		Type (1, "2");
		Click ("OK");
		Assert.Equal ("Game Scene", Engine.LoadedScene);
		Assert.Equal (2, PlayerPrefs.GetInt ("PLAYERS"));
		Assert.Equal (1, PlayerPrefs.GetInt ("DECKS"));
		Assert.Equal (500, PlayerPrefs.GetInt ("BET"));
		Assert.Equal (500, CardSettings.getPlayerMoney (1));
		Assert.Equal (52, CardDeck.cardsRemaining ());
		Assert.True (((GoogleMobileAds.Common.StandInBannerClient)menuAd.banner).isHidden);
	}

	[Theory]
	[InlineData ("x", "1", "500", "Enter valid character! (Numbers only.)")]
	[InlineData ("2", "x", "500", "Enter valid character for the amount of deck! (Numbers only.)")]
	[InlineData ("2", "1a", "500", "Enter valid character for the amount of deck! (Numbers only.)")]
	[InlineData ("2", "101", "500", "Enter no. of decks range from 1 to 100 only!")]
	[InlineData ("2", "1", "1001", "Enter amount of money ranging from 100 to 1000 only!")]
	[InlineData ("2", "1", "5x", "Enter amount of money ranging from 100 to 1000 only!")]
	public void SetupHintsEachBadField (string players, string decks, string money, string hint) {
		// Each row has one bad field and expects that field's hint with no scene change. Note that
		// "1a" gets the deck character hint, while "5x" for money gets the range hint.
		Setup (players, decks, money);
		Assert.Contains (hint, Screen);
		Assert.Equal ("Main Menu Scene", Engine.LoadedScene);
	}

	[Fact]
	public void SetupCancelCloses () {
		Begin ("Main Menu Scene");
		Click ("GAME SETUP");
		Click ("Cancel");
		Assert.DoesNotContain ("GAME SETUP MENU", Screen);
		Assert.False (Scene.Dialog.isMenuToggled ());
	}

	/// <summary>Starts the menu again on a copy of the settings file, as a new run of the program would.</summary>
	private static void Restart () {
		// Copying to a new path makes the next Begin read whatever the test saved, as a later run
		// would. If nothing was saved yet, the new path simply holds no file.
		string restarted = Engine.PrefsFile + ".copy";
		if (File.Exists (Engine.PrefsFile)) {
			File.Copy (Engine.PrefsFile, restarted, true);
		}
		Engine.PrefsFile = restarted;
		// The dialog state is static, so it is cleared here, or the dialog left open before the
		// restart would carry over.
		Scene.Dialog.reset ();
		Begin ("Main Menu Scene");
		Click ("GAME SETUP");
	}

	[Fact]
	public void SettingsAreSavedAndSurviveARestart () {
		Begin ("Main Menu Scene");
		Click ("GAME SETUP");
		Assert.Contains ("field 1: 2\n", Screen);
		Assert.Contains ("field 2: 1\n", Screen);
		Type (1, "3");
		// Zero decks is below the range of 1 to 100, so this OK is refused and nothing is saved.
		// That is why the defaults 2 and 1 are expected after the first restart.
		Type (2, "0");
		Click ("OK");
		// A refused OK leaves the setup dialog open, so Cancel is needed to close it before
		// restarting.
		Click ("Cancel");
		Restart ();
		Assert.Contains ("field 1: 2\n", Screen);
		Assert.Contains ("field 2: 1\n", Screen);
		Type (1, "3");
		Type (2, "2");
		Type (3, "700");
		Click ("OK");
		Restart ();
		Assert.Contains ("field 1: 3\n", Screen);
		Assert.Contains ("field 2: 2\n", Screen);
		Assert.Contains ("field 3: 700\n", Screen);
	}

	[Fact]
	public void TutorialsShowHowToPlayUntilOk () {
		Begin ("Main Menu Scene");
		Click ("TUTORIALS");
		Assert.Contains ("- Press HIT button to draw a card.", Screen);
		Click ("OK");
		Assert.DoesNotContain ("HOW TO PLAY", Screen);
	}

	[Fact]
	public void ExitAsksThenQuitsOnYes () {
		Begin ("Main Menu Scene");
		Click ("EXIT");
		Assert.Contains ("Are you sure?", Screen);
		Click ("NO");
		Assert.DoesNotContain ("Are you sure?", Screen);
		Assert.False (Engine.HasQuit);
		Click ("EXIT");
		Click ("YES");
		Assert.True (Engine.HasQuit);
	}

	[Fact]
	public void MenuBannerIsCreatedShownAtTheBottom () {
		Begin ("Main Menu Scene");
		// The banner is expected to be created, loaded and shown at the bottom as soon as the menu
		// scene has run one step.
		var banner = (GoogleMobileAds.Common.StandInBannerClient)Find<AdScript> ().banner;
		Assert.True (banner.isCreated && banner.isLoaded && banner.isShown);
		Assert.Equal (GoogleMobileAds.Api.AdPosition.Bottom, banner.position);
	}

	[Fact]
	public void CustomDialogChoicesGoWhereTheyShould () {
		Begin ("Main Menu Scene");
		MainMenuScript menu = Find<MainMenuScript> ();
		// The custom dialog writes its prompt into the given text and uses the given object as its
		// background, here the menu's status text and title.
		Scene.Dialog.setTextGUI (menu.status);
		Scene.Dialog.setGameObjectBackground (menu.title);
		Scene.Dialog.toggleCustomDialog ("Leave the table?");
		Assert.True (Scene.Dialog.isDialogShowedUp ());
		Assert.Equal ("Leave the table?", menu.status.text);
		// Each choice is called once to draw its buttons and again after Engine.Click, so the
		// second call handles the press. Choice 3 draws no NO button, choice 1 closes on NO
		// without loading, choice 2 loads the menu on YES, and choice 4 starts loading the game
		// scene at once.
		Scene.Dialog.showCustomDialog (3);
		Assert.DoesNotContain ("[NO]", Screen);
		Scene.Dialog.showCustomDialog (1);
		Assert.True (Engine.Click ("NO"));
		Scene.Dialog.showCustomDialog (1);
		Assert.False (Scene.Dialog.isDialogShowedUp ());
		Assert.False (Application.isLoadingLevel);
		Scene.Dialog.toggleCustomDialog ("Back to the menu?");
		Scene.Dialog.showCustomDialog (2);
		Engine.Click ("YES");
		Scene.Dialog.showCustomDialog (2);
		Engine.Step ();
		Assert.Equal ("Main Menu Scene", Engine.LoadedScene);
		Scene.Dialog.showCustomDialog (4);
		Engine.Click ("YES");
		Scene.Dialog.showCustomDialog (4);
		Assert.True (Application.isLoadingLevel);
		Engine.Step ();
		Assert.Equal ("Game Scene", Engine.LoadedScene);
	}
}
