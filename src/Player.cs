/*
 * Tracks whose turn it is in static state shared by all callers, along with the highest player
 * index reached this round.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	private static int player;
	public static int exceed;
	private static bool isLastPlayer;

	void Start () {
		player = 0;
		exceed = 0;
		isLastPlayer = false;
	}

	/// <summary>
	/// Take 3 players. Calls move player 0→1→2 and set exceed to 1 and then 2. The next call wraps
	/// player to 0 and leaves exceed at 2.
	/// </summary>
	public static void ChangePlayer(){
		if (player < CardSettings.getNumberOfPlayer()) {
			player++;
			
			if(exceed < (CardSettings.getNumberOfPlayer()-1)){
				exceed = player;
			}

			if(player == CardSettings.getNumberOfPlayer()){
				player = 0;
			}
		} 
	}

	/// <summary>
	/// Player is normally below the player count, so this simply jumps to index without checking
	/// its range.
	/// </summary>
	public static void ChangePlayer(int index){
		if (player < CardSettings.getNumberOfPlayer()) {
			
			player = index;
			
		} else {
			player = 0;
		}
	}

	public static bool isLast(){
		// Returns true once exceed reaches the last index, meaning every player has had a turn.
		// The result is also cached in isLastPlayer.
		if (exceed < CardSettings.getNumberOfPlayer () - 1) {
			return isLastPlayer = false;
		} else {
			return isLastPlayer = true;
		}
	}

	public static void Reset(){
		player = 0;
		exceed = 0;
		isLastPlayer = false;
	}

	public static int GetCurrentPlayer(){
		return player;
	}

} /* Player.cs */
