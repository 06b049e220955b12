/*
 * Runs each player's turn after the opening deal. OnGUI draws the betting, HIT, STAY and round
 * buttons, and Update times what follows a bust, a two-card 21 or a player with no money. Once the
 * last player finishes, a dealer phase starts: Update asks the dealer for a card each second,
 * waits until the dealer is done, computes results and animates the result camera. Static fields
 * keep their values for the life of the program, so Start resets the result-board flags. nextTimer
 * and startTime form one timer, shared by the dealer, bust and 21 waits.
 */
using UnityEngine;

public class Bet : MonoBehaviour {
		public string scene = string.Empty;
		public GUISkin buttonSkin;
		public GUISkin[] chipSkin;
		public CardInHand cardInHand;
		public ResultDraw result;
		public SplitResult pair;
		public Dealer dealer;
		public Distribute card;
		public CardDeck deck;
		public StatusGUI statusGUI;
		public bool enableDebugMode;
		private bool isRetry = false;
		private bool isDealerDrawing = false;
		private bool isSplitReady = false;
		private bool isBetReady = false;
		private bool is21 = false;
		private bool isBlackJackPlayed = false;
		public bool disableCameraMove;
		/// <summary>
		/// Static so isResultBoardExpanding can read it without an instance. It is true while the
		/// result camera grows toward its full-size viewport.
		/// </summary>
		private static bool expandResultBoard = false;
		private static bool disableExpandResultBoard = false;
		private static bool isDummyBetSet = false;
		/// <summary>
		/// Entry 0 is the split pile being played. Only that entry is read or advanced in this
		/// class.
		/// </summary>
		private int[] splitIndex;
		public Transform[] playerPos;
		public Transform currentPos;
		public GUIText money;
		public GUIText shadow;
		public static int[] bets;
		/// <summary>
		/// Seconds since startTime. The dealer draws, the bust wait and the 21 wait all use this
		/// one pair.
		/// </summary>
		public float nextTimer = 0.0f;
		public float startTime = 0.0f;
		public AudioSource cardFlip;
		public AudioSource changeSFX;
		public AudioSource betSFX;
		public AudioSource bustSFX;
		public AudioSource blackJackSFX;
		public AudioSource chipSFX;
		/// <summary>
		/// Chip value that RAISE and LOWER BET apply. The chip buttons set it, and it goes back to
		/// 10 whenever play moves to another player.
		/// </summary>
		private int amount;
		/// <summary>
		/// Grid position of the TOGGLE SCORE BOARD button, out of 32 across and 20 down through
		/// Adjust. It moves to the bottom when the board expands.
		/// </summary>
		private float toggleButtonPositionY = 2.5f;
		private float toggleButtonPositionX = 2f;
		/// <summary>
		/// Static, so a hit's card position carries over between hits until a turn ends and sets it
		/// back to 1.
		/// </summary>
		private static float cardOffset = 1f;
		public float secondsToWait = 1f;
		public Camera resultView;
		/// <summary>
		/// These mirror the result camera's viewport height, width and y, so toggleScoreboard can
		/// step them a little on each call.
		/// </summary>
		private float camH;
		private float camW;
		private float camY;

		// Use this for initialization
		void Start () {
			Player.Reset ();
			splitIndex = new int [8];
			amount = CardSettings.getMinimumBet ();
			isBetReady = false; 
			expandResultBoard = false;
			disableExpandResultBoard = false;
			// Collapsed result view, a small panel at the top. camH, camW and camY start equal to
			// it, so animation begins from here.
			resultView.rect = new Rect (0f, 0.85f, 0.4f, 0.25f);
			camH = 0.25f;
			camW = 0.4f;
			camY = 0.85f;
		}

		void Update () {
				// The board animates every frame outside the dealer phase. Inside it, the board
				// steps only after the dealer is done and the game is over.
				if (isDealerDrawing == false) {
						toggleScoreboard ();
				}
				if (isDealerDrawing) {
					statusGUI.PointCurrentPlayer (666);
					// At most one dealer card is drawn per second, and the timer restarts after
					// each draw.
					nextTimer = Time.time - startTime;
					if (nextTimer >= 1.0f) {
							dealer.DrawCard (cardInHand, deck);
							startTime = Time.time;
							nextTimer = 0.0f;
					}
					if (dealer.isDealerDoneDealing ()) {
							// Pause before computing results: 0.65 s normally, or 3 s once the
							// game is over, which gives the board time to expand.
							float waitTime = 0.65f;
						if (ResultDraw.isGameOver ()) {
							waitTime = 3f;
							toggleScoreboard ();
						}
						if (nextTimer >= waitTime) {
								// Compute runs again every waitTime while the dealer stays done.
								// isRetry keeps the log to the first game-over pass and turns on
								// NEXT DRAW.
								result.Compute ();
								if (ResultDraw.isGameOver ()) {
										if (isRetry == false) {
												print ("Result loaded.");
										}
										isRetry = true;
										disableExpandResultBoard = false;
								} else {
										print ("Loading result...");
										// Widens the result view to 0.65 and keeps its current
										// height and y.
										resultView.rect = new Rect (0f, camY, 0.65f, camH);
								}
								startTime = Time.time;
								nextTimer = 0.0f;
						}
					}
				}
				// A bust shows its status for secondsToWait, then play moves on and the chip amount
				// goes back to 10.
				if (result.isCardBusted () == true) {
					nextTimer = Time.time - startTime;
					statusGUI.ShowBustStatusGUI (Player.GetCurrentPlayer ());
					if (nextTimer >= secondsToWait) {
						Player.ChangePlayer ();
						amount = 10;
						CardSettings.updateMinimumBet (amount);
						statusGUI.PointCurrentPlayer (Player.GetCurrentPlayer ());
						isBetReady = false;
					}
				} else if (is21) {
					 nextTimer = Time.time - startTime;
					 statusGUI.ShowBlackJackComboStatusGUI (Player.GetCurrentPlayer ());
					 // The sound plays once, in the first half second, while the dealer is not
					 // drawing.
					 if (nextTimer < 0.5f && isDealerDrawing == false && isBlackJackPlayed == false) {
						blackJackSFX.Play ();
						isBlackJackPlayed = true;
					 } 
					 if (nextTimer >= secondsToWait) {
						if (isDealerDrawing == false) {
							Player.ChangePlayer();
							changeSFX.Play ();
							amount = 10;
							CardSettings.updateMinimumBet (amount);
							statusGUI.PointCurrentPlayer (Player.GetCurrentPlayer ());
							isBetReady = false; 
						}
						is21 = false;
						isBlackJackPlayed = false;
					 }
				} else {
						// With no wait in progress, startTime follows the clock, so a bust or 21
						// wait counts from the frame it begins. The dealer phase leaves the timer
						// alone for its own timing.
						if (isDealerDrawing == false) {
							startTime = Time.time;
							nextTimer = 0.0f;
						}
				}

				// A player without money is skipped. If that player is last, the dealer phase
				// starts instead, with the same steps that HIT, STAY and DONE take.
				if (CardSettings.isThereMoneyLeft (Player.GetCurrentPlayer ()) == false) {
						if (isDealerDrawing == false) {
								if (Player.isLast ()) {
									  print ("Player" + (Player.GetCurrentPlayer () + 1) + " got no money left. Round ended.");
									  isDealerDrawing = true;
									  expandResultBoard = true;
									  disableExpandResultBoard = true;
									  toggleButtonPositionY = 17f;
									  toggleButtonPositionX = 9.5f;
									  ResultDraw.reset ();
									  cardOffset = 1f;
								} else {
									print ("Change player due to player" + (Player.GetCurrentPlayer () + 1) + " got no money left.");
									Player.ChangePlayer ();
									amount = 10;
									CardSettings.updateMinimumBet (amount);
								}
						}
				}

				if (card.isCardDistributed () == true) {
						statusGUI.PointCurrentPlayer (Player.GetCurrentPlayer ());
				}
		}

		void OnGUI() {
				// Buttons appear only after Distribute has dealt the opening cards.
				if (card.isCardDistributed ()) {
					DisplayButtons ();
				}
				if (enableDebugMode) {
					money.text = "MONEY: $" + CardSettings.getPlayerMoney (Player.GetCurrentPlayer ());
				} else {
					money.text = "PLAYER " + (Player.GetCurrentPlayer () + 1) + "'s CASH IN HAND: $" + CardSettings.getPlayerMoney (Player.GetCurrentPlayer ())
							+ "\nPLAYER " + (Player.GetCurrentPlayer () + 1) + "'s BET: $" + CardSettings.getAmountRaised (Player.GetCurrentPlayer ())
							+ "\nCARDS REMAINING: " + CardDeck.cardsRemaining ();
					// In debug mode only money is updated, and the shadow keeps its last text.
					shadow.text = money.text;
				}
				
		}

		/// <summary>
		/// Pays a win of twice the bet into the player's money, then commits that money.
		/// </summary>
		public static void RaiseBet (int playerIndex) {
			CardSettings.raisePlayerBet (playerIndex);
			CardSettings.updateNewMoneyChanged (playerIndex);
		}

		/// <summary>
		/// Draws the buttons that fit the current stage: HIT and STAY in a ready turn, NEXT DRAW
		/// after the game ends, and the betting buttons before DONE, plus MAIN MENU and the
		/// scoreboard toggle. Rects use Adjust grid units. For example, y 11 of 20 on a 1080-pixel
		/// screen is 594 pixels.
		/// </summary>
		private void DisplayButtons () {
				// HIT and STAY need no finished game, no bust, no dealer phase, no opening 21, a
				// bet confirmed with DONE, and a collapsed board.
				if (isRetry == false && result.isCardBusted () == false && isDealerDrawing == false && cardInHand.is21 (Player.GetCurrentPlayer ()) == false && isBetReady == true && expandResultBoard == false) {
						if (CardDeck.cardsRemaining () > 0) {
							GUI.skin = buttonSkin;
							if (GUI.Button (new Rect (Adjust.setX (25f, 32f), Adjust.setY (11f, 20f), Adjust.setWidth (2.5f, 16f), Adjust.setHeight (0.7f, 10f)), "HIT")) {
								if (enableDebugMode) {
									print ("HIT!");
									// Debug mode draws no card. It adds a random 1 to 10 to the
									// total, or 0 to 10 to the current split pile, because
									// Random.Range with ints excludes its upper bound.
									if (pair.isPairHaveSameValues () == false) {
										print ("HIT!");
										cardInHand.SetPlayerCardValueTotal (Random.Range (1, 11), Player.GetCurrentPlayer ());
									} else {
										if (splitIndex [0] < pair.Length (0))
											pair.AddNewCard (1, splitIndex [0], Random.Range (0, 11));
									}
								} else {
									// Each drawn card lands 0.5 further right; cardOffset goes back
									// to 1 when the turn ends.
									deck.drawCard (playerPos [Player.GetCurrentPlayer ()].position.x, currentPos.position.y, playerPos [Player.GetCurrentPlayer ()].position.x - 8.55f + cardOffset, /* current pos, dist pos */
										currentPos.position.y, 0f, -0.5f, cardInHand);
									cardOffset += 0.5f;
									cardFlip.Play ();
									print ("Current Spawner: " + deck.name);
								}
								// A total of 22 or more is a bust. For the last player the dealer
								// phase starts at once. Otherwise the bust wait in Update moves
								// play on.
								if (cardInHand.GetPlayerCardValueTotal (Player.GetCurrentPlayer ()) >= 22
								) {
										bustSFX.Play ();
										if (Player.isLast()) {
											isDealerDrawing = true;
											expandResultBoard = true;
											disableExpandResultBoard = true;	
											toggleButtonPositionY = 17f;
											toggleButtonPositionX = 9.5f;
											ResultDraw.reset ();
											cardOffset = 1f;
										} else
											cardOffset = 1f;
								}
							}
						}
							// GetPlayerIndex also sets CardInHand's stored index to the current
							// player before the total is read.
							if (cardInHand.GetPlayerCardValueTotal (cardInHand.GetPlayerIndex ()) >= 0) {
								GUI.skin = buttonSkin;
								if (GUI.Button (new Rect (Adjust.setX (25f, 32f), Adjust.setY (13f, 20f), Adjust.setWidth (2.5f, 16f), Adjust.setHeight (0.7f, 10f)), "STAY")) {
										changeSFX.Play ();
										// While splitIndex[0] is below pair.Length(0) and the pair
										// matches, STAY only advances to the next pile instead of
										// the next player.
										if (splitIndex [0] < pair.Length (0) && pair.isPairHaveSameValues () == true) {
												splitIndex [0]++;
										} else if (Player.isLast ()) {
												isDealerDrawing = true;
												expandResultBoard = true;
												disableExpandResultBoard = true;	
												toggleButtonPositionY = 17f;
												toggleButtonPositionX = 9.5f;
												ResultDraw.reset ();
												cardOffset = 1f;
										} else {
												print ("Change player...");
												cardOffset = 1f;
												Player.ChangePlayer ();
												if (!disableCameraMove) {
														// Same camera offset that Distribute uses: the
														// player's x minus 8.55 plus 1.47.
														float x = playerPos [Player.GetCurrentPlayer ()].position.x - 8.55f + 1.47f;
														currentPos.position = new Vector3 (x, playerPos [Player.GetCurrentPlayer ()].position.y, currentPos.position.z); 
												}
			 									// Clearing isBetReady sends the next player to the
			 									// betting buttons first.
			 									amount = 10;
												CardSettings.updateMinimumBet (amount);
												isBetReady = false;
												statusGUI.PointCurrentPlayer (Player.GetCurrentPlayer ());
										}
								}
							}
				} else if (isRetry && (CardDeck.cardsRemaining() > (CardSettings.getNumberOfPlayer () * 2)
						&& !ResultDraw.isAdOnLoadingState () && !CardSettings.isAllPlayersGotNoMoney ())) {
						GUI.skin = buttonSkin;
						if (GUI.Button (new Rect (Adjust.setX (25f, 32f), Adjust.setY (17f, 20f), Adjust.setWidth (2.5f, 16f), Adjust.setHeight (1.05f, 10f)), "NEXT DRAW")) {
							CardSettings.NextRound ();
							Scene.runCustom (scene);
						}
				}
				// Betting stage, shown until DONE and hidden during the dealer phase or while the
				// board is expanded.
				if (isBetReady == false && expandResultBoard == false && isDealerDrawing == false) {
						GUI.skin = buttonSkin;
						if (GUI.Button (new Rect (Adjust.setX (25f, 32f), Adjust.setY (13f, 20f), Adjust.setWidth (2.5f, 16f), Adjust.setHeight (0.7f, 10f)), "DONE")) {
								isBetReady = true;
								// A two-card 21 skips HIT and STAY. The 21 wait in Update then
								// moves play on, or for the last player the dealer phase starts
								// here.
								if (cardInHand.is21 (Player.GetCurrentPlayer ())) {
										is21 = true;
										if (Player.isLast ()) {
												isDealerDrawing = true;
												expandResultBoard = true;
												disableExpandResultBoard = true;	
												toggleButtonPositionY = 17f;
												toggleButtonPositionX = 9.5f;
												ResultDraw.reset ();
												cardOffset = 1f;
										} else
												cardOffset = 1f;
								} else
										is21 = false;
						}
						// RAISE appears only when CardSettings allows this player to bet, while
						// LOWER BET is always shown.
						if (CardSettings.canPlayerBet (Player.GetCurrentPlayer ())) {
							GUI.skin = buttonSkin;
							if (GUI.Button (new Rect (Adjust.setX (25f, 32f), Adjust.setY (15f, 20f), Adjust.setWidth (2.5f, 16f), Adjust.setHeight (0.7f, 10f)), "RAISE +" + amount)) {
								chipSFX.pitch = 1.0f;
								chipSFX.Play ();
								CardSettings.changePlayerBet (Player.GetCurrentPlayer (), amount, true);
							}
						}
						GUI.skin = buttonSkin;
						if (GUI.Button (new Rect (Adjust.setX (25f, 32f), Adjust.setY (17f, 20f), Adjust.setWidth (2.5f, 16f), Adjust.setHeight (0.7f, 10f)), "LOWER BET")) 
						{
							chipSFX.pitch = 0.85f;
							chipSFX.Play ();
							CardSettings.changePlayerBet (Player.GetCurrentPlayer (), amount, false);
						}

						// Chips sit 3 grid units apart from x 1 to 13 of 32. Each one is a square
						// an eighth of the screen height.
						GUI.skin = chipSkin[0];
						if (GUI.Button (new Rect (Adjust.setX (1f, 32f), Adjust.setY (17f, 20f), Adjust.setSquare(2f, 16f), Adjust.setSquare(2f, 16f)), "$1")) {
							betSFX.Play ();
							amount = 1;
							CardSettings.updateMinimumBet (amount);
						}
						GUI.skin = chipSkin[1];
						if (GUI.Button (new Rect (Adjust.setX (4f, 32f), Adjust.setY (17f, 20f), Adjust.setSquare(2f, 16f), Adjust.setSquare(2f, 16f)), "$5")) {
							betSFX.Play ();
							amount = 5;
							CardSettings.updateMinimumBet (amount);
						}
						GUI.skin = chipSkin[2];
						if (GUI.Button (new Rect (Adjust.setX (7f, 32f), Adjust.setY (17f, 20f), Adjust.setSquare(2f, 16f), Adjust.setSquare(2f, 16f)), "$10")) {
							betSFX.Play ();
							amount = 10;
							CardSettings.updateMinimumBet (amount);
						}
						GUI.skin = chipSkin[3];
						if (GUI.Button (new Rect (Adjust.setX (10f, 32f), Adjust.setY (17f, 20f), Adjust.setSquare(2f, 16f), Adjust.setSquare(2f, 16f)), "$50")) {
							betSFX.Play ();
							amount = 50;
							CardSettings.updateMinimumBet (amount); 
						}
						GUI.skin = chipSkin[4];
						if (GUI.Button (new Rect (Adjust.setX (13f, 32f), Adjust.setY (17f, 20f), Adjust.setSquare(2f, 16f), Adjust.setSquare(2f, 16f)), "$100")) {
							betSFX.Play ();
							amount = 100;
							CardSettings.updateMinimumBet (amount);
						}
				}

				// MAIN MENU is hidden while ResultDraw reports an ad loading.
				if (!ResultDraw.isAdOnLoadingState ()) {
					GUI.skin = buttonSkin;
					if (GUI.Button (new Rect (Adjust.setX (25f, 32f), Adjust.setY (0.5f, 20f), Adjust.setWidth (3.5f, 16f), Adjust.setHeight (1.05f, 10f)), "MAIN MENU")) {
						Scene.runMenuScreen ();
						Scene.Dialog.reset ();
					}
				}

				// The toggle appears from the second round on. During the dealer phase it appears
				// only once the dealer is done.
				if (CardSettings.CurrentRound () != 1) {
						if (dealer.isDealerDoneDealing () || isDealerDrawing == false) {
							GUI.skin = buttonSkin;
							if(GUI.Button(new Rect (Adjust.setX (toggleButtonPositionX, 32f), Adjust.setY (toggleButtonPositionY, 20f), Adjust.setWidth (4.5f, 16f), Adjust.setHeight (1.05f, 10f)), "TOGGLE SCORE BOARD")) {
								// Expanding from here puts the button at x 10.5, while the dealer
								// phase uses 9.5. Collapsing returns it to the top-left spot.
								if (expandResultBoard == true) {
									expandResultBoard = false;
									toggleButtonPositionY = 2.5f;
									toggleButtonPositionX = 2f;
								} else if (expandResultBoard == false) {
									expandResultBoard = true;
									toggleButtonPositionY = 17f;
									toggleButtonPositionX = 10.5f;
								}
							}
						}
				}
		}

		public int PileIndex () {
				return (splitIndex [0]);
		}

		public bool IsGameEnd () {
				return (isRetry);
		}

		public bool IsToggleScoreboard () {
				return (expandResultBoard);
		}

		public string GetMoneyRemaining () {
				return (money.text);
		}

		/// <summary>
		/// Moves the result camera one fixed step per call toward the expanded viewport (y 0, width
		/// 0.65, height 1) or the collapsed one (y 0.85, width 0.4, height 0.25). Steps are per
		/// call, not per second, so speed follows frame rate. Height takes 50 steps of 0.015 from
		/// 0.25 to 1. A value can pass its limit by one step before the next call clamps it: 0.85
		/// minus 43 steps of 0.02 gives about -0.01, then 0.
		/// </summary>
		public void toggleScoreboard () {
				if (expandResultBoard == true) {
					if (camH < 1f) {
							camH += 0.015f;
					} else {
							camH = 1f;
					}

					if (camW < 0.65f) {
							camW += 0.01f;
					} else {
							camW = 0.65f;
					}

					if (camY > 0f) {
							camY -= 0.02f;
					} else {
							camY = 0f;
					}
					resultView.rect = new Rect (0f, camY, camW, camH);
				} else{
					if (camH > 0.25f) {
							camH -= 0.015f;
					} else {
							camH = 0.25f;
					}

					if (camW > 0.4f) {
							camW -= 0.01f;
					} else {
							camW = 0.4f;
					}

					if (camY < 0.85f) {
							camY += 0.02f;
					} else {
							camY = 0.85f;
					}
					resultView.rect = new Rect (0f, camY, camW, camH);
				}
		}

		/// <summary>
		/// Reports false from the start of the dealer phase until the game is over, even though
		/// expandResultBoard is true then.
		/// </summary>
		public static bool isResultBoardExpanding () {
				if (disableExpandResultBoard == true) {
						return (false);
				}
			return (expandResultBoard);
		}
}
