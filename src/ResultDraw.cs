/*
 * Builds the end-of-round scoreboard one player per Compute call and shows it through GUIText
 * fields. Compute walks count from 0 up to the player count and settles each player's main hand or
 * current split pile against the dealer. It moves money through CardSettings and streaks through
 * CardInHand, then appends a row to six static column strings. OnGUI copies those strings out
 * while the scoreboard is toggled on. After the last player it sets the game-end flag and a status
 * message, while Update separately flags a bust for the current hand.
 */
using UnityEngine;

public class ResultDraw : MonoBehaviour {

    public CardInHand cardInHand;
    public SplitResult splitResult;
    public Bet bet;
    public Distribute distribute;
    public StatusGUI statusGUI;
    private int[] splitIndex;

    public int count;
    private int flag;
    private bool isBusted;
    /// <summary>
    /// Static, so isGameOver can report it without a ResultDraw reference. It becomes true once
    /// count reaches the player count.
    /// </summary>
    private static bool isGameEnd;

    /// <summary>
    /// Scoreboard columns. They are static, so they keep growing across Compute calls until reset()
    /// clears them.
    /// </summary>
    private static string player;
    private static string cardValueTotal;
    private static string status;
    private static string amount;
    private static string value;
    private static string win;

    public GUIText name;
    public GUIText hand;
    public GUIText result;
    public GUIText money;
    public GUIText total;
    public GUIText streak;
    public GUIText onlineStatus;
    public GUIText onlineStatusShadow;

    private string online;
    private static bool isAdsLoading;

    public AdScript ad;

    void Start () {
        splitIndex = new int[8];
        count = 0;
        flag = 0;
        isGameEnd = false;
        online = " ";
        isAdsLoading = false;
    }

    /// <summary>
    /// With the scoreboard off, the columns are blanked with single spaces. The online message is
    /// shown either way, and its shadow repeats the same text.
    /// </summary>
    void OnGUI() {
        if (bet.IsToggleScoreboard()) { 
            name.text = player;
            hand.text = cardValueTotal;
            result.text = status;
            money.text = amount;
            total.text = value;
            streak.text = win;
        }
        else {
            name.text = " ";
            hand.text = " ";
            result.text = " ";
            money.text = " ";
            total.text = " ";
            streak.text = " ";
        }

        onlineStatus.text = online;
        onlineStatusShadow.text = onlineStatus.text;
        
    }

    void Update() {
        // A hand counts as busted only when all three hold: the total is 22 or more, distribution
        // is done, and no card is moving. If the total is over 21 while a card still moves, the
        // previous value is kept.
        if (cardInHand.GetPlayerCardValueTotal(cardInHand.GetPlayerIndex()) >= 22 && distribute.isCardDistributed()) {
            if (!CardPosition.isCardMoving()) {
                isBusted = true;
            }
        }
        else {
            isBusted = false;
        }
    }

    /// <summary>
    /// Call once per player; each call settles player count and then advances it. Start is the only
    /// code here that sets count back to 0, so calls after the last player fall through the outer
    /// check and do nothing.
    /// </summary>
    public void Compute() {
        if(count < CardSettings.getNumberOfPlayer()) {
            if (count == 0) {
                // The first call fixes the minimum bet at 10 and appends the header rows on top of
                // whatever the columns already hold.
                CardSettings.updateMinimumBet(10);

                // Two cards per player or fewer left means another round cannot be dealt, so the
                // header reads FINAL RESULT. For example, with 3 players and 6 cards left, 6 <= 6.
                if (CardDeck.cardsRemaining() <= CardSettings.getNumberOfPlayer() * 2) {
                    player += "\n\n\nFINAL RESULT:\n\nPLAYER\n";
                    cardValueTotal += "\n\n\n\n\nVALUE\n";
                    status += "\n\n\n\n\nSTATUS\n";
                    amount += "\n\n\n\n\nBET\n";
                    value += "\n\n\n\n\nTOTAL\n";
                    win += "\n\n\n\n\nSTREAK\n";
                } else {
                    player += "\n\n\nROUND " + CardSettings.CurrentRound() + " RESULT:\n\nPLAYER\n";
                    cardValueTotal += "\n\n\n\n\nVALUE\n";
                    status += "\n\n\n\n\nSTATUS\n";
                    amount += "\n\n\n\n\nBET\n";
                    value += "\n\n\n\n\nTOTAL\n";
                    win += "\n\n\n\n\nSTREAK\n";
                }
                
            }

            // A player with no money gets no row and no settlement, but count still advances. This
            // check also updates that player's lost flag.
            if(CardSettings.isThereMoneyLeft(count)) {
                bool isResolved = false;

                //Case: Player has higher value or dealer busts
                if (cardInHand.GetPlayerCardValueTotal(count) > cardInHand.GetDealerCardValueTotal() ||
                    cardInHand.GetDealerCardValueTotal() >= 22) {

                    //No split cards detected
                    if (!splitResult.isPairHaveSameValues()) {
                        //Player busts
                        if (cardInHand.GetPlayerCardValueTotal(count) >= 22) {
                            // Reaching here with 22 or more is a bust even if the dealer also
                            // busted. The current balance is committed as the new snapshot.
                            status += "BUST!\n";
                            CardSettings.updateNewMoneyChanged(count);

                            // Streak columns show the stored value minus one.
                            CardInHand.ResetStreak(count);
                            win += (CardInHand.GetBestStreak(count) - 1) + "\n";
                        } else {
                            //Player wins
                            status += "WIN\n";
                            statusGUI.ShowWinStatusGUI(count);

                            if (cardInHand.is21(count)) {
                                // A 21 gives the bet back and pays 3/2 of it with integer division,
                                // so a bet of 15 adds 37. The new total is committed right away.
                                CardSettings.raisePlayerBetFromBlackJackCombo(count);
                                CardSettings.updateNewMoneyChanged(count);
                            } else {

                                // A plain win pays through Bet.RaiseBet, and unlike the 21 path,
                                // no snapshot is committed here.
                                Bet.RaiseBet(count);
                            }

                            // If the streak already exceeds the best streak, only the multiplier
                            // rises. Otherwise the multiplier, streak and best streak all rise
                            // together.
                            if (CardInHand.GetStreak(count) > CardInHand.GetBestStreak(count)) {
                                CardInHand.RaiseMultiplier(count);
                                win += (CardInHand.GetStreak(count) - 1) + "\n";
                            } else {
                                CardInHand.RaiseMultiplier(count);
                                CardInHand.RaiseStreak(count);
                                CardInHand.RaiseBestStreak(count);
                                win += (CardInHand.GetStreak(count) - 1) + "\n";
                            }
                        }
                        // Marks the player as settled so the split and push checks below are
                        // skipped.
                        isResolved = true;
                    }
                }
                //Case: Split pile has higher value or dealer busts
                if (!isResolved && (splitResult.GetAllCardValues(count, splitIndex[0]) > cardInHand.GetDealerCardValueTotal() ||
                    cardInHand.GetDealerCardValueTotal() >= 22)) {

                    //Split cards detected
                    if (splitResult.isPairHaveSameValues()) {
                        //Player busts
                        if (splitResult.GetAllCardValues(count, splitIndex[0]) >= 22) {
                            // Only the pile at splitIndex[0] is judged. After a bust, the index
                            // moves on while it is below Length, which is the last pile's index.
                            status += "BUST!\n";
                            CardSettings.updateNewMoneyChanged(count);

                            CardInHand.ResetStreak(count);
                            win += (CardInHand.GetBestStreak(count) - 1) + "\n";

                            if (splitIndex[0] < splitResult.Length(count)) {
                                splitIndex[0]++;
                            }
                        }
                        else {
                            //Player wins
                            status += "WIN\n";
                            // A winning split pile pays through Bet.RaiseBet, and the 21 bonus is
                            // not checked on this path.
                            Bet.RaiseBet(count);

                            statusGUI.ShowWinStatusGUI(count);

                            if (CardInHand.GetStreak(count) > CardInHand.GetBestStreak(count)) {
                                CardInHand.RaiseMultiplier(count);
                                win += (CardInHand.GetStreak(count) - 1) + "\n";
                            }
                            else {
                                CardInHand.RaiseMultiplier(count);
                                CardInHand.RaiseStreak(count);
                                CardInHand.RaiseBestStreak(count);
                                win += (CardInHand.GetStreak(count) - 1) + "\n";
                            }
                        }
                        isResolved = true;
                    }
                }
                // Reached when neither branch above settled the player: an equal total is a push,
                // and anything else is a loss.
                if (!isResolved) {
                    //Case: PUSH
                    if (cardInHand.GetPlayerCardValueTotal(count) == cardInHand.GetDealerCardValueTotal() &&
                        !splitResult.isPairHaveSameValues()) {

                        status += "PUSH\n";
                        // A push restores the balance to the last committed snapshot, undoing any
                        // money moved since then.
                        CardSettings.revertMoneyChanged(count);

                        win += (CardInHand.GetBestStreak(count) - 1) + "\n";
                        statusGUI.ShowPushStatusGUI(count);
                    }
                    else if (splitResult.GetAllCardValues(count, splitIndex[0]) == cardInHand.GetDealerCardValueTotal() &&
                             splitResult.isPairHaveSameValues()) {

                        status += "PUSH\n";
                        CardSettings.revertMoneyChanged(count);

                        // This split push shows the current streak, whereas the main-hand push
                        // shows the best streak.
                        win += (CardInHand.GetStreak(count) - 1) + "\n";
                        statusGUI.ShowPushStatusGUI(count);
                    }
                    //Case: Dealer Wins
                    else {
                        status += "LOSE\n";
                        // A loss commits the current balance as the snapshot and clears the
                        // streak.
                        CardSettings.updateNewMoneyChanged(count);

                        CardInHand.ResetStreak(count);
                        win += (CardInHand.GetBestStreak(count) - 1) + "\n";
                        statusGUI.ShowLoseStatusGUI(count);
                    }
                }

                // Rows use 1-based player numbers, and the value column shows the main hand total
                // even for split hands.
                player += (count + 1) + "\n";
                cardValueTotal += cardInHand.GetPlayerCardValueTotal(count) + "\n";
                amount += "$" + CardSettings.getAmountRaised(count) + "\n";
                value += "$" + CardSettings.getPlayerMoney(count) + "\n";
                 
                count++;
            }
            else {
                count++;
            }

            // Once every player is flagged as lost, all columns are cleared and the status column
            // carries the game-over line.
            if (CardSettings.isAllPlayersGotNoMoney()) {
                reset();
                status = "\n\n\n\n\n\n\n\nALL PLAYERS LOST. GAME OVER...";
            }
            
            // After the last player, the round ends. With two cards or fewer per player left the
            // game is over, and an ad is loaded when online. Otherwise the next round is
            // announced.
            if(count == CardSettings.getNumberOfPlayer()) {
                print("[Result Draw] --> GAME END.");
                isGameEnd = true;

                if (CardDeck.cardsRemaining() <= CardSettings.getNumberOfPlayer() * 2) {

                    if (CheckNetwork.checkOnlineStatus()) {
                        ad.loadAds(true);
                        online = "GAME ENDED";
                        isAdsLoading = false;
                    }
                    else {
                        online = "GAME ENDED";
                    }
                } else {
                    online = "Next round...";
                }
                
            }
        } 
    }

    /// <summary>
    /// Clears the columns to a single space, not to an empty string, so the next headers are
    /// appended after it.
    /// </summary>
    public static void reset() {
        player = " ";
        cardValueTotal = " ";
        status = " ";
        amount = " ";
        value = " ";
        win = " ";
    }

    public bool isCardBusted() {
        return this.isBusted;
    }

    public static string GetStatusResult() {
        return status;
    }

    public static bool isGameOver() {
        return isGameEnd;
    }

    public static bool isAdOnLoadingState() {
        return isAdsLoading;
    }
}
