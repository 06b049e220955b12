/*
 * Holds game settings and per-player money as static state that any object can read.
 * setNumberOfPlayer must run before setPlayerBet, which sizes the money arrays by the player
 * count. currentMoney is the live balance, amount is each player's bet, and newMoney is a
 * committed balance that a push restores. The lost flags are set as a side effect of
 * isThereMoneyLeft and are read by isAllPlayersGotNoMoney.
 */
using UnityEngine;

public class CardSettings : MonoBehaviour {

	private static int[] currentMoney;
    private static int[] newMoney;
	private static int[] amount;
	private static int minimumBet;
	private static int ante;
    private static int[] lost;

    private static int deck = 1;
	private static int player = 1;
	private static int round = 1;

	public static void setNumberOfDeck(int amount) {
		CardSettings.deck = amount;
	}

	public static void setNumberOfPlayer(int amount) {
		CardSettings.player = amount;
	}

	public static void setPlayerBet(int startingMoney, int startingBet) {
		CardSettings.currentMoney = new int[CardSettings.player];
        CardSettings.newMoney = new int[CardSettings.player];
        CardSettings.amount = new int[CardSettings.player];

		// Starting bets also restart the round counter.
		round = 1;

        // lost always has five slots. The player count must therefore be at most 5, both for this
        // loop and for isAllPlayersGotNoMoney, which sums all five flags.
        lost = new int[5];
        for (int i = 0; i < CardSettings.player; i++) {
            CardSettings.currentMoney[i] = startingMoney;
            CardSettings.newMoney[i] = CardSettings.currentMoney[i];
            CardSettings.amount[i] = startingBet;
            // All players share one minimum bet, which equals the starting bet.
            CardSettings.minimumBet = startingBet;

            lost[i] = 0;
        }
	}

	public static void setAnte(int amount) {
		CardSettings.ante = amount;
	}

	public static int getNumberOfDeck() {
		return CardSettings.deck;
	}

	public static int getNumberOfCards() {
		return (CardSettings.deck * 52);
	}

	public static int getNumberOfPlayer() {
		return CardSettings.player;
	}

	public static int getAnte() {
		return CardSettings.ante;
	}

	/// <summary>
	/// Takes the ante plus the minimum bet and floors the balance at 0. A balance of 100 with ante
	/// 5 and minimum 10 leaves 85, while a balance of 12 leaves 0.
	/// </summary>
	public static void deductPlayerBet(int playerIndex) {
		CardSettings.currentMoney [playerIndex] = CardSettings.currentMoney [playerIndex] - ante - minimumBet;

        if (CardSettings.currentMoney [playerIndex] < 0) {
			CardSettings.currentMoney [playerIndex] = 0;
		}
	}

	/// <summary>
	/// Pays a win as the bet back plus an equal amount, so a bet of 20 adds 40.
	/// </summary>
	public static void raisePlayerBet(int playerIndex) {
		CardSettings.currentMoney [playerIndex] = CardSettings.currentMoney [playerIndex] + (CardSettings.amount [playerIndex] * 2);
	}

	public static void raisePlayerBetFromBlackJackCombo(int playerIndex) {
		// A blackjack adds the bet back and 3/2 of it on top.
		CardSettings.currentMoney [playerIndex] = CardSettings.currentMoney [playerIndex] + (CardSettings.amount [playerIndex] * 5 / 2);
	}	

	/// <summary>
	/// A raise is allowed only while the bet is below the committed balance, and it moves amt from
	/// balance to bet. A lowering is allowed only while the bet is above the minimum, and it moves
	/// amt back. If lowering overshoots, the shortfall is taken back: bet 15, minimum 10 and amt 10
	/// end at bet 10 with a net refund of 5.
	/// </summary>
	public static void changePlayerBet(int playerIndex, int amt, bool isRaise) {
		if (isRaise) {
			if (CardSettings.amount [playerIndex] < CardSettings.newMoney[playerIndex]) {
				CardSettings.amount [playerIndex] += amt;
				CardSettings.currentMoney [playerIndex] -= amt;
				if (CardSettings.currentMoney [playerIndex] < 0) {
					CardSettings.amount [playerIndex] += CardSettings.currentMoney [playerIndex] - CardSettings.minimumBet;
					CardSettings.currentMoney [playerIndex] = CardSettings.minimumBet;
				}
			}
		} else {
			if (CardSettings.amount [playerIndex] > CardSettings.minimumBet) {
				CardSettings.amount [playerIndex] -= amt;
				CardSettings.currentMoney [playerIndex] += amt;
				if (CardSettings.amount [playerIndex] < minimumBet) {
					CardSettings.currentMoney [playerIndex] -= minimumBet - CardSettings.amount [playerIndex];
					CardSettings.amount [playerIndex] = minimumBet;
				}
			}
		}
	}

	public static int getPlayerMoney(int index) {
		return CardSettings.currentMoney [index];
	}

	public static int getAmountRaised(int index) {
		return CardSettings.amount [index];
	}

	/// <summary>
	/// The comparison is strict, so a balance exactly equal to the minimum bet cannot bet.
	/// </summary>
	public static bool canPlayerBet(int playerIndex) {
		if (CardSettings.currentMoney [playerIndex] > CardSettings.minimumBet) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Also records whether the player has lost, which isAllPlayersGotNoMoney counts, so call this
	/// for each player before that check.
	/// </summary>
	public static bool isThereMoneyLeft(int playerIndex) {
		if (CardSettings.currentMoney [playerIndex] > 0) {
            CardSettings.lost[playerIndex] = 0;
			return true;
		} else {
            CardSettings.lost[playerIndex] = 1;
            return false;
		}
	}

	public static void updateMinimumBet(int bet) {
		CardSettings.minimumBet = bet;
	}

    /// <summary>
    /// Save the new earned money by the particular player.
    /// </summary>
    public static void updateNewMoneyChanged(int playerIndex) {
        CardSettings.newMoney[playerIndex] = CardSettings.currentMoney[playerIndex];
    }

    /// <summary>
    /// Set back the money. Used for the case of PUSH both the dealer and player.
    /// </summary>
	public static void revertMoneyChanged(int playerIndex) {
		CardSettings.currentMoney [playerIndex] = CardSettings.newMoney[playerIndex];
	}

	public static int getMinimumBet() {
		return CardSettings.minimumBet;
	}

	public static void NextRound() {
		CardSettings.round++;
	}

	public static int CurrentRound() {
		return CardSettings.round;
	}

	public static void resetBetAmount(int index) {
		CardSettings.amount [index] = CardSettings.minimumBet;
	}

    /// <summary>
    /// True when the number of set lost flags equals the player count; for example, 3 players with
    /// three flags set.
    /// </summary>
    public static bool isAllPlayersGotNoMoney() {
        if ((CardSettings.lost[0] + CardSettings.lost[1] + CardSettings.lost[2] + CardSettings.lost[3] + CardSettings.lost[4]) == CardSettings.player) {
            return true;
        }
        return false;
    }
}
