/*
 * Stand-in for the GameAnalytics SDK (GameAnalyticsSDK), which can't be had here: it sends
 * nothing, but keeps each progression event in order, for tests to read, and logs it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK {

	public class GA_Progression {
		public enum GAProgressionStatus { GAProgressionStatusStart, GAProgressionStatusFail }
	}

	public static class GameAnalytics {
		public static readonly List<(GA_Progression.GAProgressionStatus status, string progression01, string progression02, int score)> progressionEvents = new List<(GA_Progression.GAProgressionStatus, string, string, int)>();

		public static void NewProgressionEvent(GA_Progression.GAProgressionStatus progressionStatus, string progression01, string progression02, int score) {
			progressionEvents.Add((progressionStatus, progression01, progression02, score));
			Debug.Log("Analytics: " + progressionStatus + " " + progression01 + " " + progression02 + " " + score);
		}
	}
}
