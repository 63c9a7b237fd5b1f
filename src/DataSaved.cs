/*
 * Holds the play counters that the level buttons increment and save: one running total across all
 * levels plus one per level, all starting at zero.
 */
using System;
using UnityEngine;

[Serializable]
public class DataSaved{

	/// <summary>
	/// Incremented alongside exactly one per-level counter each time a level starts.
	/// </summary>
	public int totalTimesPlayAnyLevel;
	
	public int totalTimesPlayLevelOne;
	public int totalTimesPlayLevelTwo;
	public int totalTimesPlayLevelThree;
	public int totalTimesPlayLevelFour;
	public int totalTimesPlayLevelFive;
	public int totalTimesPlayLevelSix;
	public int totalTimesPlayLevelSeven;
	public int totalTimesPlayLevelEight;
	public int totalTimesPlayLevelNine;

	public DataSaved(){
		totalTimesPlayAnyLevel = 0;
		
		totalTimesPlayLevelOne = 0;
		totalTimesPlayLevelTwo = 0;
		totalTimesPlayLevelThree = 0;
		totalTimesPlayLevelFour = 0;
		totalTimesPlayLevelFive = 0;
		totalTimesPlayLevelSix = 0;
		totalTimesPlayLevelSeven = 0;
		totalTimesPlayLevelEight = 0;
		totalTimesPlayLevelNine = 0;
	}

}
