/*
 * Static values shared across scenes for analytics; Start resets them to defaults whenever a
 * GameData object starts.
 */
using UnityEngine;

public class GameData : MonoBehaviour {
	public static float initLevelTime;

	public static float initTime; // timepo inicial de juego
	public static string levelPlayed = "none";

	public static int joinedPieces;
	
	void Start () {
		initLevelTime = 0;
		initTime = 0;
		levelPlayed = "none";
		joinedPieces = 0;
	}

}
