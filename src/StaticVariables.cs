/*
 * Holds game state in static fields that any script can read and change. The reset method clears
 * the per-run flags and counters.
 */
using UnityEngine;

public class StaticVariables {

	public static bool isHorseMoving;
	public static int LevelCounter;
	public static int HurdleCross;
	public static bool GameSuccess;
	public static bool GameFail;
	public static bool soundsEnabled=true;
	public static bool ExitNow;
	
	public static int DinoId=1;
	public static int MaxLevels=10;
	public static bool game_Pause;
	public static bool isHorseAnimatingJumporRearUp;
	public static bool isStandAnimRunning;
	public static bool NoSideRotate;
	public static int GoalCounter;
	/// <summary>
	/// Leaves LevelCounter, DinoId, MaxLevels, soundsEnabled and game_Pause unchanged, so level
	/// progress and settings carry over after a reset.
	/// </summary>
	public static void reset(){
		
		HurdleCross = 0;
		GameSuccess = false;
		isHorseMoving = false;
		isHorseAnimatingJumporRearUp = false;
		isStandAnimRunning = false;
		ExitNow = false;
		NoSideRotate = false;
		GameFail = false;
		GoalCounter = 0;
		
	}
}
