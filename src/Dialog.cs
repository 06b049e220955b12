/*
 * Loads scenes by name and runs the menu's modal dialogs: game setup, tutorials, exit confirmation
 * and a message dialog with YES and NO buttons. All dialog state lives in static fields, so the
 * scene objects, sounds, skin and ad are handed in through the setters. These must be set before
 * any toggle or show method runs, because those use them without checks. The toggle methods change
 * which dialog is open and resize the dim overlay. The show methods draw the open dialog with
 * Unity's immediate-mode GUI, so they belong in an OnGUI pass. Settings are read from and saved to
 * PlayerPrefs and passed on to CardSettings.
 */
using UnityEngine;

public class Scene : MonoBehaviour {

	public static void runGameScreen() {
		Application.LoadLevel("Game Scene");
	}
	
	public static void runMenuScreen() {
		Application.LoadLevel("Main Menu Scene");
	}
	
	/// <summary>
	/// The name must match a scene added to the build, or the load fails.
	/// </summary>
	public static void runCustom(string scene) {
		Application.LoadLevel(scene);
	}

	public abstract class Dialog : MonoBehaviour {

		/// <summary>
		/// Kept as strings because they are the live contents of the setup text fields; they are
		/// parsed only when OK is pressed.
		/// </summary>
		private static string numberOfPlayers = "1";
		private static string numberOfDecks = "1";
		private static string startingMoney = "10";
		/// <summary>
		/// Heading of the setup dialog. A failed OK press replaces it with an error message, and
		/// showGameSetupDialog restores it while that dialog is closed.
		/// </summary>
		private static string hint = "GAME SETUP MENU";
		
		private static AdScript ad;
		private static GUISkin skin;
		private static GUITexture texture;

		private static AudioSource confirm, cancel, error;
		/// <summary>
		/// The setup, tutorials and exit toggles each close the other two when opening, so at most
		/// one of those three is open. The custom dialog is handled apart from them. hideButtons
		/// stays true once a custom-dialog button has started a scene load, until reset.
		/// </summary>
		private static bool enableSetupDialog, enableTutorialsDialog, enableExitDialog, 
		enableCustomDialog, hideButtons, isToggled;

		public static GUIText text;
		public static GameObject background;
		public static GUITexture dimBackground;

		public static void setAds(AdScript yourAd) {
			ad = yourAd;
		}
		
		/// <summary>
		/// PlayerPrefs.GetInt returns 0 for a missing key, and a saved player count is always 1 to
		/// 5, so 0 here means nothing has been saved yet. Decks and bet are saved together with
		/// players, so they are read only in that case.
		/// </summary>
		public static void loadSettings() {
			if(PlayerPrefs.GetInt("PLAYERS") != 0) {
				print("CHECKING LAST SAVED SETTINGS...");
				numberOfPlayers = PlayerPrefs.GetInt ("PLAYERS").ToString();
				numberOfDecks = PlayerPrefs.GetInt("DECKS").ToString();
				// The saved money is loaded into the text field only; CardSettings gets players
				// and decks, and the ante is set to 0.
				startingMoney = PlayerPrefs.GetInt("BET").ToString();
				print("SETTINGS LOADED.");
				CardSettings.setNumberOfPlayer(int.Parse(numberOfPlayers));
				CardSettings.setNumberOfDeck(int.Parse(numberOfDecks));
				CardSettings.setAnte(0);
			} else {
				// The default is two players, not the one of the field initializer, so running
				// this before the setup dialog opens decides what the dialog shows.
				numberOfPlayers = "2";
				numberOfDecks = "1";
				startingMoney = "10";
				print("DEFAULT LOADED.");
				CardSettings.setNumberOfPlayer(int.Parse(numberOfPlayers));
				CardSettings.setNumberOfDeck(int.Parse(numberOfDecks));
				CardSettings.setAnte(0);
			}
		}

		public static void reset() {
			enableSetupDialog = false;
			enableTutorialsDialog = false;
			enableExitDialog = false;
			enableCustomDialog = false;
			hideButtons = false;
			isToggled = false;
		}
		
		public static void setTextGUI(GUIText content) {
			text = content;
		}
		
		public static void setGameObjectBackground(GameObject content) {
			background = content;
		}
		
		public static void setDimBackground(GUITexture texture) {
			dimBackground = texture;
		}

		public static void setConfirmSFX(AudioSource source) {
			confirm = source;
		}
		
		public static void setCancelSFX(AudioSource source) {
			cancel = source;
		}

		public static void setErrorSFX(AudioSource source) {
			error = source;
		}

		public static void setDialogSkin(GUISkin custom) {
			skin = custom;
		}

		public static void setDialogSkin(GUISkin custom, GUITexture bg) {
			skin = custom;
			texture = bg;
		}
		
		/// <summary>
		/// Writes the same field as setDialogSkin, so whichever setter runs last decides the skin.
		/// </summary>
		public static void setDialogButtonSkin(GUISkin custom) {
			skin = custom;
		}

		/// <summary>
		/// Unlike reset, this leaves the custom dialog and hideButtons alone and does not touch the
		/// overlay.
		/// </summary>
		public static void hideAllDialogs() {
			enableSetupDialog = false;
			enableTutorialsDialog = false;
			enableExitDialog = false;
			isToggled = false;
		}

		/// <summary>
		/// Opening closes the tutorials and exit dialogs and stretches the dim overlay to 9999 by
		/// 9999 pixels so it covers the screen. Closing shrinks it to zero size, which hides it.
		/// </summary>
		public static void toggleSetupDialog() {
			if(enableSetupDialog) {
				isToggled = false;
				enableSetupDialog = false;
				dimBackground.pixelInset = new Rect(0f, 0f, 0f, 0f);
			} else if(!enableSetupDialog) {
				enableTutorialsDialog = false;
				enableExitDialog = false;
				enableSetupDialog = true;
				isToggled = true;
				dimBackground.pixelInset = new Rect(0f, 0f, 9999f, 9999f);
			}
		}
		
		/// <summary>
		/// Same pattern as toggleSetupDialog, closing the setup and tutorials dialogs on open.
		/// </summary>
		public static void toggleExitDialog() {
			if(enableExitDialog) {
				isToggled = false;
				enableExitDialog = false;
				dimBackground.pixelInset = new Rect(0f, 0f, 0f, 0f);
			} else if(!enableExitDialog) {
				enableSetupDialog = false;
				enableTutorialsDialog = false;
				enableExitDialog = true;
				isToggled = true;
				dimBackground.pixelInset = new Rect(0f, 0f, 9999f, 9999f);
			}
		}

		/// <summary>
		/// Unlike the other toggles, this leaves other dialogs open and moves the background object
		/// to the origin to show it. The message is written whether the dialog opens or closes.
		/// </summary>
		public static void toggleCustomDialog(string message) {
			if(enableCustomDialog) {
				isToggled = false;
				enableCustomDialog = false;
				dimBackground.pixelInset = new Rect(0f, 0f, 0f, 0f);
			} else if(!enableCustomDialog) {
				isToggled = true;
				enableCustomDialog = true;
				background.transform.position = new Vector3(0f, 0f, 0f);
				dimBackground.pixelInset = new Rect(0f, 0f, 9999f, 9999f);
			}
			text.text = message;
		}

		public static void setMessage(string message) {
			text.text = message;
		}

		public static void toggleTutorialsDialog() {
			if(enableTutorialsDialog) {
				isToggled = false;
				enableTutorialsDialog = false;
				dimBackground.pixelInset = new Rect(0f, 0f, 0f, 0f);
			} else if(!enableTutorialsDialog) {
				enableSetupDialog = false;
				enableExitDialog = false;
				enableTutorialsDialog = true;
				isToggled = true;
				dimBackground.pixelInset = new Rect(0f, 0f, 9999f, 9999f);
			}
		}

		/// <summary>
		/// The text fields write back into the string fields on every draw. Their caps of 1, 3 and
		/// 4 characters mean no player count above 9 and no money above 9999 can be typed.
		/// </summary>
		public static void showGameSetupDialog() {
			if(enableSetupDialog) {
				GUILayout.BeginArea (new Rect (Adjust.setX(11, 32), Adjust.setY(0f, 20f), Adjust.setWidth(10, 16), Adjust.setHeight(10, 10)));
				GUILayout.BeginVertical();
				GUILayout.Space (Adjust.setSquare(1.5f, 15f));
				GUI.skin = skin;
				// The alignment is set on the shared skin itself and persists, so each dialog sets
				// the alignment it needs.
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				GUILayout.Label (hint);
				GUILayout.BeginHorizontal();
				GUI.skin = skin;
				GUILayout.Label("Enter no. of players (1-5):");
				GUI.skin = skin;
				// fixedWidth is also changed on the shared skin, which is why it is set again
				// before each field.
				skin.textField.fixedWidth = Adjust.setWidth(6, 16);
				numberOfPlayers = GUILayout.TextField(numberOfPlayers, 1);
				GUILayout.EndHorizontal();
				GUILayout.Space (Adjust.setSquare(1.5f, 15f));
				GUILayout.BeginHorizontal();
				GUI.skin = skin;
				GUILayout.Label ("Enter no. of decks:");
				GUI.skin = skin;
				skin.textField.fixedWidth = Adjust.setWidth(6, 16);
				numberOfDecks = GUILayout.TextField (numberOfDecks, 3);
				GUILayout.EndHorizontal();
				GUILayout.Space (Adjust.setSquare(1.5f, 15f));
				GUILayout.BeginHorizontal();
				GUI.skin = skin;
				GUILayout.Label ("Starting Money (100-1,000):");
				GUI.skin = skin;
				skin.textField.fixedWidth = Adjust.setWidth(6, 16);
				startingMoney = GUILayout.TextField (startingMoney, 4);
				GUILayout.EndHorizontal();
				GUILayout.Space (Adjust.setSquare(1f, 15f));
				GUILayout.BeginHorizontal();
				displayButtonsForGameSetupMenu();
				GUILayout.EndHorizontal();
				GUILayout.EndVertical();
				GUILayout.EndArea();
			} else {
				// Runs while the dialog is closed, so the next opening shows the heading instead
				// of the last error.
				hint = "GAME SETUP MENU";
			}
		}
		
		public static void showTutorialsDialog() {
			if(enableTutorialsDialog) {
				GUILayout.BeginArea (new Rect (Adjust.setX(11, 32), Adjust.setY(0f, 20f), Adjust.setWidth(10, 16), Adjust.setHeight(10, 10)));
				GUILayout.BeginVertical();
				GUILayout.Space (Adjust.setSquare(1f, 15f));
				GUI.skin = skin;
				// Left alignment suits the multi-line instructions; the other dialogs set centre
				// alignment again.
				GUI.skin.label.alignment = TextAnchor.MiddleLeft;
				GUILayout.Label ("\n\bHOW TO PLAY:\b\n\n" + 
				                 "- Press HIT button to draw a card.\n" + 
				                 "- Press STAY button to change turn.\n" +
				                 "- To win the game, player must have higher value\n" + "  total than dealer but 21 below or if dealer\n  got the sum of cards exceeds 21.\n" +
				                 "- If both dealer and player got same sum value\n  the game will result in PUSH.\n\n\n\n" +
				                 
				                 "\bVER. 1 RULES:\b\n\n" + 
				                 "- No split\n" +
				                 "- Black Jack (3:2)\n" +
				                 "- No insurance\n" +
				                 "- Ace card always value of 1 except BJ");
				GUILayout.Space (Adjust.setSquare(1.25f, 15f));
				GUILayout.BeginHorizontal();
				// With these spaces on both sides, the OK button sits within the horizontal group.
				GUILayout.Space (Adjust.setSquare(5.3f, 15f));
				displayButtonsForTutorialsMenu();
				GUILayout.Space (Adjust.setSquare(1.25f, 15f));
				GUILayout.EndHorizontal();
				GUILayout.EndVertical ();
				GUILayout.EndArea();
			}		
		}

		public static void showExitDialog() {
			if(enableExitDialog) {
				GUILayout.BeginArea (new Rect (Adjust.setX(11, 32), Adjust.setY(0f, 20f), Adjust.setWidth(10, 16), Adjust.setHeight(10, 10)));
				GUILayout.BeginVertical();
				GUILayout.Space (Adjust.setSquare(1.5f, 15f));
				GUILayout.Space (Adjust.setSquare(1.5f, 15f));
				GUI.skin = skin;
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				GUILayout.Label ("Are you sure?");
				GUILayout.Space (Adjust.setSquare(1.5f, 15f));
				GUILayout.Space (Adjust.setSquare(1.5f, 15f));
				GUILayout.Space (Adjust.setSquare(1.5f, 15f));
				GUILayout.BeginHorizontal();
				displayButtonsForExitDialog();
				GUILayout.EndHorizontal();
				GUILayout.EndVertical ();
				GUILayout.EndArea();
			}		
		}

		/// <summary>
		/// choice 3 shows the message with no buttons. Every other value draws YES and NO until
		/// hideButtons is set.
		/// </summary>
		public static void showCustomDialog(int choice) {
			if(enableCustomDialog) {
				
				if(choice != 3) {
					if(hideButtons != true) {
						GUI.skin = skin;
						// YES loads the menu for choice 2, or the game for 1 or 4. Any other
						// choice only switches the text to the loading message.
						if(GUI.Button (new Rect (Adjust.setX(10f, 32f), Adjust.setY(14f, 20f), Adjust.setWidth(2, 16), Adjust.setHeight(1.25f, 10f)), "YES")) {
							text.text = "NOW LOADING...";
							text.fontSize = 32;
							if(choice == 2) {
								runMenuScreen();
							} else if(choice == 1 || choice == 4) {
								runGameScreen();
								hideButtons = true;
							}
						}
						
						GUI.skin = skin;
						// For choice 4, NO loads the menu instead of closing. Any other choice
						// plays the cancel sound and closes the dialog.
						if(GUI.Button (new Rect (Adjust.setX(18f, 32f), Adjust.setY(14f, 20f), Adjust.setWidth(2, 16), Adjust.setHeight(1.25f, 10f)), "NO")) {
							if(choice == 4) {
								text.text = "NOW LOADING...";
								runMenuScreen();
								text.fontSize = 32;
								hideButtons = true;
							} else {
								cancel.Play();
								enableCustomDialog = false;
								isToggled = false;
							}
						}
					}
				}
			} else {
				// Every call made while the dialog is closed clears the overlay and moves the
				// background object away from the origin. A close from the NO button therefore
				// shows on the next call.
				dimBackground.pixelInset = new Rect(0f, 0f, 0f, 0f);
				background.transform.position = new Vector3(666f, 666f, 666f);
			}
		}

		private static void displayButtonsForGameSetupMenu() {
			GUILayout.Space (Adjust.setSquare(2.25f, 15f));
			GUI.skin = skin;
			GUI.skin.button.fixedWidth = Adjust.setWidth(3, 16);
			GUI.skin.button.fixedHeight = Adjust.setHeight(1.25f, 10f);
			// Checks players, then decks, then money. The first failure plays the error sound and
			// puts its message into hint, which becomes the heading on the next draw.
			if(GUILayout.Button("OK")) {
				// The one-character player field passes when that character is a digit.
				if(numberOfPlayers.Contains("0") || numberOfPlayers.Contains("1") || numberOfPlayers.Contains("2") || numberOfPlayers.Contains("3") || 
				   numberOfPlayers.Contains("4") || numberOfPlayers.Contains("5") || numberOfPlayers.Contains("6") || numberOfPlayers.Contains("7") || 
				   numberOfPlayers.Contains("8") || numberOfPlayers.Contains("9")) {
					// The accepted range is 1 to 5. The player count is saved with decks and bet,
					// once all three pass.
					if(int.Parse(numberOfPlayers) > 0 && int.Parse(numberOfPlayers) < 6) {
						// The player count reaches CardSettings as soon as it passes, even if
						// decks or money are rejected afterwards.
						CardSettings.setNumberOfPlayer(int.Parse(numberOfPlayers));
						int number;
						if(int.TryParse(numberOfDecks, out number)) {
							// Decks must be 1 to 100: "0" or "150" fail here. number is then
							// reused for the money check.
							if(number > 0 && number < 101) {
								// Starting money must be a number from 100 to 1000 inclusive.
								if(int.TryParse(startingMoney, out number) && number >= 100 && number < 1001) {
									// Every check passed: the settings are saved, and game state
									// is set up before the game scene loads.
									confirm.Play();
									enableSetupDialog = false;
									PlayerPrefs.SetInt("PLAYERS", int.Parse(numberOfPlayers));
									PlayerPrefs.SetInt("DECKS", int.Parse(numberOfDecks));
									PlayerPrefs.SetInt("BET", int.Parse(startingMoney));
									CardSettings.setNumberOfDeck(int.Parse(numberOfDecks));
									print("Players: " + numberOfPlayers + " - Decks: " + numberOfDecks);
									print("SAVING SETTINGS...");
									// The overlay is cleared here and stretched again below, so
									// the screen is dimmed while the game scene loads.
									dimBackground.pixelInset = new Rect(0f, 0f, 0f, 0f);

									CardInHand.InitializeStreak();
									CardSettings.setPlayerBet(int.Parse(startingMoney), 10);
									CardSettings.setAnte(0);
									ResultDraw.reset();
									CardDeck.InitializeNumberOfCards();

									dimBackground.pixelInset = new Rect(0f, 0f, 9999f, 9999f);
									// Needs setAds to have been called first.
									ad.hideBannerView();
									runGameScreen();
								} else {
									error.Play();
									hint = "Enter amount of money ranging from 100 to 1000 only!";
								} 
							} else {
								error.Play();
								hint = "Enter no. of decks range from 1 to 100 only!";
							}
						} else {
							error.Play();
							hint = "Enter valid character for the amount of deck! (Numbers only.)";
						}
					} else {
						error.Play();
						hint = "Enter no. of players range from 1 to 5 only!";
					}
				} else {
					error.Play();
					hint = "Enter valid character! (Numbers only.)";
				}
			}
			GUILayout.Space(Adjust.setSquare(1.5f, 15f));
			GUI.skin = skin;
			GUI.skin.button.fixedWidth = Adjust.setWidth(3, 16);
			GUI.skin.button.fixedHeight = Adjust.setHeight(1.25f, 10f);
			// Cancel closes the dialog without saving, leaving whatever was typed in the fields.
			if(GUILayout.Button ("Cancel")) {
				cancel.Play();
				enableSetupDialog = false;
				isToggled = false;
				dimBackground.pixelInset = new Rect(0f, 0f, 0f, 0f);
			}
			GUILayout.Space (Adjust.setSquare(0.5f, 15f));
		}
		
		private static void displayButtonsForTutorialsMenu() {
			GUI.skin = skin;
			GUI.skin.button.fixedWidth = Adjust.setWidth(3, 16);
			GUI.skin.button.fixedHeight = Adjust.setHeight(1.25f, 10f);
			if(GUILayout.Button ("OK")) {
				confirm.Play();
				enableTutorialsDialog = false;
				isToggled = false;
				dimBackground.pixelInset = new Rect(0f, 0f, 0f, 0f);
			}
		}
		
		private static void displayButtonsForExitDialog() {
			GUILayout.Space (Adjust.setSquare(2.25f, 16));
			GUI.skin = skin;
			GUI.skin.button.fixedWidth = Adjust.setWidth(3, 16);
			GUI.skin.button.fixedHeight = Adjust.setHeight(1.25f, 10f);
			if(GUILayout.Button ("YES")) {
				confirm.Play();
				// Application.Quit has no effect in the editor.
				Application.Quit();
			}
			GUILayout.Space (Adjust.setSquare(1.5f, 16));
			GUI.skin = skin;
			GUI.skin.button.fixedWidth = Adjust.setWidth(3, 16);
			GUI.skin.button.fixedHeight = Adjust.setHeight(1.25f, 10f);
			if(GUILayout.Button ("NO")) {
				cancel.Play();
				enableExitDialog = false;
				isToggled = false;
				dimBackground.pixelInset = new Rect(0f, 0f, 0f, 0f);
			}
			GUILayout.Space (Adjust.setSquare(0.5f, 16));
		}
		
		/// <summary>
		/// Reports only the custom dialog, not the setup, tutorials or exit dialogs.
		/// </summary>
		public static bool isDialogShowedUp() {
			return enableCustomDialog;
		}

		/// <summary>
		/// True after any toggle opens a dialog, and false after any close.
		/// </summary>
		public static bool isMenuToggled() {
			return isToggled;
		}
	}
}
