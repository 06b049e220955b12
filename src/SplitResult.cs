/*
 * Tracks a pair check and split piles per player. The three-argument isPairHaveSameValues stores
 * two card values and one match flag, which all players share. SplitCard turns the stored values
 * into two one-card piles for a player, AddNewCard extends a pile, and GetAllCardValues sums one.
 * Piles are located by position through IndexOf.
 */
using System.Collections.Generic;
using UnityEngine;

public class SplitResult : MonoBehaviour {

    private List<int> cardsInHand;
    private List<List<int>>[] splits;
    private int card1;
    private int card2;

    private bool isMatched;

    void Start () {
        this.isMatched = false;
        // One list of piles per player, sized by the player count when Start runs.
        splits = new List<List<int>>[CardSettings.getNumberOfPlayer()];

        for (int i = 0; i < CardSettings.getNumberOfPlayer(); i++) {
            cardsInHand = new List<int>();
            splits[i] = new List<List<int>>();
        }
    }

    public bool isPairHaveSameValues(int card1, int card2, int currentPlayerIndex) {
        this.card1 = card1;
        this.card2 = card2;

        if (card1 == card2) {
            isMatched = true;
        } else {
            isMatched = false;
        }

        return isMatched;
    }

    public bool isPairHaveSameValues() {
        return isMatched;
    }

    /// <summary>
    /// Uses the values from the last three-argument pair check, so that check must come first. Each
    /// call appends two more piles for the player.
    /// </summary>
    public void SplitCard(int currentPlayerIndex) {
        cardsInHand = new List<int>();
        cardsInHand.Add(this.card1);
        splits[currentPlayerIndex].Add(cardsInHand);

        cardsInHand = new List<int>();
        cardsInHand.Add(this.card2);
        splits[currentPlayerIndex].Add(cardsInHand);
    }

    /// <summary>
    /// Sums the pile at currentPileIndex. IndexOf matches each list by reference, so it finds the
    /// list's own position. Piles [8, 3] and [8] give 11 for index 0, and an index with no pile
    /// gives 0.
    /// </summary>
    public int GetAllCardValues(int currentPlayerIndex, int currentPileIndex) {
        int totalSum = 0;

        foreach (List<int> sublist in splits[currentPlayerIndex]) {
            if (splits[currentPlayerIndex].IndexOf(sublist) == (currentPileIndex)) {
                foreach (int item in sublist) {
                    print("Found! INDEX " + currentPileIndex);
                    totalSum += item;
                }
            } else {
                print("Current pile index: " + splits[currentPlayerIndex].IndexOf(sublist));
            }
        }

        return totalSum;
    }

    /// <summary>
    /// An index with no pile leaves every pile unchanged.
    /// </summary>
    public void AddNewCard(int currentPlayerIndex, int currentPileIndex, int cardNumber) {
        foreach (List<int> sublist in splits[currentPlayerIndex]) {
            if (splits[currentPlayerIndex].IndexOf(sublist) == (currentPileIndex)) {
                sublist.Add(cardNumber);
            }
        }
    }

    /// <summary>
    /// Returns the index of the last pile, not the pile count: two piles give 1, and no piles give
    /// 0.
    /// </summary>
    public int Length(int currentPlayerIndex) {
        int cnt = 0;

        foreach (List<int> sublist in splits[currentPlayerIndex]) {
            cnt = splits[currentPlayerIndex].IndexOf(sublist);
        }

        return cnt;
    }


}
