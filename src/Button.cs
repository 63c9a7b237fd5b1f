/*
 * Handles clicks on menu and level buttons, choosing the action by the clicked object's name.
 * Level buttons raise the saved play counters and report a progression start. They also record the
 * start time and level in GameData, then fade and load the puzzle scene after the fade's duration.
 * Exit buttons use that start time to report a fail event with the elapsed seconds. Every scene
 * change is deferred with Invoke by method name, and isLoadingScene stops further clicks from
 * triggering another change while one is pending. Each click ends by saving data and calling
 * Piece.resetInitPositions.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class Button : MonoBehaviour {

	/// <summary>
	/// Played once per click; its length also sets the delay before the scene loads for buttons
	/// that are not level buttons.
	/// </summary>
	public AudioClip shootSound;
	private AudioSource source;

	/// <summary>
	/// Found by name in Start; GameObject.Find sees only active objects, so the Fade object must be
	/// active when this script starts.
	/// </summary>
	private GameObject fade;
	
	/// <summary>
	/// Set when a scene change has been scheduled; while true, later clicks skip the switch but
	/// still save and reset positions.
	/// </summary>
	public bool isLoadingScene;
	
	// Use this for initialization
	void Start () {		
		source = GetComponent<AudioSource> ();
		fade = GameObject.Find ("Fade");
	}

	/// <summary>
	/// Unity calls this only when the object has a Collider and the click lands on it.
	/// </summary>
	void OnMouseDown(){
		// Save the value of every puzzle to check if each puzzle was played more than X times
		string name = gameObject.transform.gameObject.name;
		// The counters changed in the switch are read after this call and written back by the save
		// at the end.
		SaveLoadData.load();
		// Activated before the switch, even if the click is then ignored, so that
		// GameObject.Find("Fade") in the cases below can find it.
		fade.SetActive (true);

		if (!isLoadingScene) {
			// Matches the exact GameObject name; a renamed button falls through with no action
			// besides the save and reset after the switch.
			switch (name) {
			// Each level case raises the total and its own counter together; for example, a total
			// of 4 and a level one count of 1 become 5 and 2 before the event below.
			case "Button_Level_1":
				// save the value of the way to play the puzzle
				SaveLoadData.dataSaved.totalTimesPlayAnyLevel++;
				SaveLoadData.dataSaved.totalTimesPlayLevelOne++;
				// The total count goes out as the second progression part, as a string, and the
				// level's own count as the event score; for example, PuzzleOne, "5", score 2.
				GameAnalytics.NewProgressionEvent (GA_Progression.GAProgressionStatus.GAProgressionStatusStart, "PuzzleOne", SaveLoadData.dataSaved.totalTimesPlayAnyLevel.ToString(), SaveLoadData.dataSaved.totalTimesPlayLevelOne);

				// Read later by the exit cases in the puzzle scene; static fields keep these
				// values across the scene load.
				GameData.initLevelTime = Time.time;
				GameData.levelPlayed = "PuzzleOne";

				source.PlayOneShot (shootSound);
				// The value returned by BeginFade(1) becomes the Invoke delay, so the scene loads
				// only after that many seconds.
				float fadeTime = GameObject.Find ("Fade").GetComponent<PlayGameTransition> ().BeginFade (1);
				// Invoke looks up the method by its string name, so renaming a change method
				// without updating this string makes the scene change fail at run time.
				Invoke ("changePuzzleOne", fadeTime);
				// Stops a second click from repeating the counter increment, the event and the
				// scene load during the fade.
				isLoadingScene = true;
				break;
			case "Button_Level_2":
				// save the value of the way to play the puzzle
				SaveLoadData.dataSaved.totalTimesPlayAnyLevel++;
				SaveLoadData.dataSaved.totalTimesPlayLevelTwo++;
				GameAnalytics.NewProgressionEvent (GA_Progression.GAProgressionStatus.GAProgressionStatusStart, "PuzzleTwo", SaveLoadData.dataSaved.totalTimesPlayAnyLevel.ToString(), SaveLoadData.dataSaved.totalTimesPlayLevelTwo);

				GameData.initLevelTime = Time.time;
				GameData.levelPlayed = "PuzzleTwo";

				source.PlayOneShot (shootSound);
				float fadeTime2 = GameObject.Find ("Fade").GetComponent<PlayGameTransition> ().BeginFade (1);
				Invoke ("changePuzzleTwo", fadeTime2);
				isLoadingScene = true;
				break;
			case "Button_Level_3":
				// save the value of the way to play the puzzle
				SaveLoadData.dataSaved.totalTimesPlayAnyLevel++;
				SaveLoadData.dataSaved.totalTimesPlayLevelThree++;
				GameAnalytics.NewProgressionEvent (GA_Progression.GAProgressionStatus.GAProgressionStatusStart, "PuzzleThree", SaveLoadData.dataSaved.totalTimesPlayAnyLevel.ToString(), SaveLoadData.dataSaved.totalTimesPlayLevelThree);
				
				GameData.initLevelTime = Time.time;
				GameData.levelPlayed = "PuzzleThree";

				source.PlayOneShot (shootSound);
				float fadeTime3 = GameObject.Find ("Fade").GetComponent<PlayGameTransition> ().BeginFade (1);
				Invoke ("changePuzzleThree", fadeTime3);
				isLoadingScene = true;
				break;
			case "Button_Level_4":
				// save the value of the way to play the puzzle
				SaveLoadData.dataSaved.totalTimesPlayAnyLevel++;
				SaveLoadData.dataSaved.totalTimesPlayLevelFour++;
				GameAnalytics.NewProgressionEvent (GA_Progression.GAProgressionStatus.GAProgressionStatusStart, "PuzzleFour", SaveLoadData.dataSaved.totalTimesPlayAnyLevel.ToString(), SaveLoadData.dataSaved.totalTimesPlayLevelFour);

				GameData.initLevelTime = Time.time;
				GameData.levelPlayed = "PuzzleFour";
				
				source.PlayOneShot (shootSound);
				float fadeTime4 = GameObject.Find ("Fade").GetComponent<PlayGameTransition> ().BeginFade (1);
				Invoke ("changePuzzleFour", fadeTime4);
				isLoadingScene = true;
				break;
			case "Button_Level_5":
				// save the value of the way to play the puzzle
				SaveLoadData.dataSaved.totalTimesPlayAnyLevel++;
				SaveLoadData.dataSaved.totalTimesPlayLevelFive++;
				GameAnalytics.NewProgressionEvent (GA_Progression.GAProgressionStatus.GAProgressionStatusStart, "PuzzleFive", SaveLoadData.dataSaved.totalTimesPlayAnyLevel.ToString(), SaveLoadData.dataSaved.totalTimesPlayLevelFive);

				GameData.initLevelTime = Time.time;
				GameData.levelPlayed = "PuzzleFive";
				
				source.PlayOneShot (shootSound);
				float fadeTime5 = GameObject.Find ("Fade").GetComponent<PlayGameTransition> ().BeginFade (1);
				Invoke ("changePuzzleFive", fadeTime5);
				isLoadingScene = true;
				break;
			case "Button_Level_6":
				// save the value of the way to play the puzzle
				SaveLoadData.dataSaved.totalTimesPlayAnyLevel++;
				SaveLoadData.dataSaved.totalTimesPlayLevelSix++;
				GameAnalytics.NewProgressionEvent (GA_Progression.GAProgressionStatus.GAProgressionStatusStart, "PuzzleSix", SaveLoadData.dataSaved.totalTimesPlayAnyLevel.ToString(), SaveLoadData.dataSaved.totalTimesPlayLevelSix);
				
				GameData.initLevelTime = Time.time;
				GameData.levelPlayed = "PuzzleSix";
				
				source.PlayOneShot (shootSound);
				float fadeTime6 = GameObject.Find ("Fade").GetComponent<PlayGameTransition> ().BeginFade (1);
				Invoke ("changePuzzleSix", fadeTime6);
				isLoadingScene = true;
				break;
			case "Button_Level_7":
				// save the value of the way to play the puzzle
				SaveLoadData.dataSaved.totalTimesPlayAnyLevel++;
				SaveLoadData.dataSaved.totalTimesPlayLevelSeven++;
				GameAnalytics.NewProgressionEvent (GA_Progression.GAProgressionStatus.GAProgressionStatusStart, "PuzzleSeven", SaveLoadData.dataSaved.totalTimesPlayAnyLevel.ToString(), SaveLoadData.dataSaved.totalTimesPlayLevelSeven);
				
				GameData.initLevelTime = Time.time;
				GameData.levelPlayed = "PuzzleSeven";
				
				source.PlayOneShot (shootSound);
				float fadeTime7 = GameObject.Find ("Fade").GetComponent<PlayGameTransition> ().BeginFade (1);
				Invoke ("changePuzzleSeven", fadeTime7);
				isLoadingScene = true;
				break;
			case "Button_Level_8":
				// save the value of the way to play the puzzle
				SaveLoadData.dataSaved.totalTimesPlayAnyLevel++;
				SaveLoadData.dataSaved.totalTimesPlayLevelEight++;
				GameAnalytics.NewProgressionEvent (GA_Progression.GAProgressionStatus.GAProgressionStatusStart, "PuzzleEight", SaveLoadData.dataSaved.totalTimesPlayAnyLevel.ToString(), SaveLoadData.dataSaved.totalTimesPlayLevelEight);
				
				GameData.initLevelTime = Time.time;
				GameData.levelPlayed = "PuzzleEight";
				
				source.PlayOneShot (shootSound);
				float fadeTime8 = GameObject.Find ("Fade").GetComponent<PlayGameTransition> ().BeginFade (1);
				Invoke ("changePuzzleEight", fadeTime8);
				isLoadingScene = true;
				break;
			case "Button_Level_9":
				// save the value of the way to play the puzzle
				SaveLoadData.dataSaved.totalTimesPlayAnyLevel++;
				SaveLoadData.dataSaved.totalTimesPlayLevelNine++;
				GameAnalytics.NewProgressionEvent (GA_Progression.GAProgressionStatus.GAProgressionStatusStart, "PuzzleNine", SaveLoadData.dataSaved.totalTimesPlayAnyLevel.ToString(), SaveLoadData.dataSaved.totalTimesPlayLevelNine);
				
				GameData.initLevelTime = Time.time;
				GameData.levelPlayed = "PuzzleNine";
				
				source.PlayOneShot (shootSound);
				float fadeTime9 = GameObject.Find ("Fade").GetComponent<PlayGameTransition> ().BeginFade (1);
				Invoke ("changePuzzleNine", fadeTime9);
				isLoadingScene = true;
				break;
			// Elapsed time is measured from the level button press; for example, a start at 12.5
			// and an exit at 80.3 give 67.8, which the int cast truncates to 67.
			case "Button_Exit_Level":
				// save the quantity of joined pieces
				float elapsedLevelTime = Time.time - GameData.initLevelTime;
				// Leaving a level is reported as a fail progression, with the joined piece count
				// as the second part and the elapsed whole seconds as the score.
				GameAnalytics.NewProgressionEvent (GA_Progression.GAProgressionStatus.GAProgressionStatusFail, GameData.levelPlayed, GameData.joinedPieces.ToString(), (int)elapsedLevelTime);

				source.PlayOneShot (shootSound);
				// The delay equals the click sound's length so the sound finishes before the scene
				// changes; exit buttons start no fade.
				Invoke ("changeSelectLevelScene", shootSound.length);
				isLoadingScene = true;
				break;
			case "Button_Exit_Level2":
				// save the quantity of joined pieces
				float elapsedLevelTime2 = Time.time - GameData.initLevelTime;
				GameAnalytics.NewProgressionEvent (GA_Progression.GAProgressionStatus.GAProgressionStatusFail, GameData.levelPlayed, GameData.joinedPieces.ToString(), (int)elapsedLevelTime2);
				
				source.PlayOneShot (shootSound);
				Invoke ("changeSelectLevelScene2", shootSound.length);
				isLoadingScene = true;
				break;
			case "Button_Home":
				source.PlayOneShot (shootSound);
				Invoke ("changeMainScene", shootSound.length);
				isLoadingScene = true;
				break;
			// Starts the fade and loads the second selection screen.
			case "buttonSiguiente":
				GameObject.Find ("Fade").GetComponent<PlayGameTransition> ().BeginFade (1);
				source.PlayOneShot (shootSound);
				Invoke ("changeSelectLevelScene2", shootSound.length);
				isLoadingScene = true;
				break;
			case "buttonAtras":
				GameObject.Find ("Fade").GetComponent<PlayGameTransition> ().BeginFade (1);
				source.PlayOneShot (shootSound);
				Invoke ("changeSelectLevelScene", shootSound.length);
				isLoadingScene = true;
				break;
			// Stops the background music on the object named Music before leaving for the first
			// selection screen; the delay is the sound length, and the fade's return value goes
			// unused.
			case "Button_Levels":
				GameObject.Find ("Fade").GetComponent<PlayGameTransition> ().BeginFade (1);
				GameObject.Find("Music").GetComponent<BackgroundMusic>().stop();
				source.PlayOneShot (shootSound);
				Invoke ("changeSelectLevelScene", shootSound.length);
				isLoadingScene = true;
				break;
			case "Button_Levels2":
				GameObject.Find ("Fade").GetComponent<PlayGameTransition> ().BeginFade (1);
				GameObject.Find("Music").GetComponent<BackgroundMusic>().stop();
				source.PlayOneShot (shootSound);
				Invoke ("changeSelectLevelScene2", shootSound.length);
				isLoadingScene = true;
				break;
			}
		}
		// Runs on every click, ignored ones included, so counter changes made above are stored
		// before any scheduled scene load.
		SaveLoadData.save ();
		// Also runs on every click, before the delayed scene load takes place.
		Piece.resetInitPositions ();
	}
	
	/// <summary>
	/// Scene names here must match scenes in the build settings, since Application.LoadLevel loads
	/// by name.
	/// </summary>
	private void changeMainScene(){
		Application.LoadLevel ("mainScene");
	}
    
	private void changeSelectLevelScene(){
		Application.LoadLevel ("selectLevelScene");
	}

	private void changeSelectLevelScene2(){
		Application.LoadLevel ("selectLevelScene2");
	}
	
	private void changePuzzleOne(){
		Application.LoadLevel ("puzzleOne");
	}

	private void changePuzzleTwo(){
		Application.LoadLevel ("puzzleTwo");
	}

	private void changePuzzleThree(){
		Application.LoadLevel ("puzzleThre");
	}

	private void changePuzzleFour(){
		Application.LoadLevel ("puzzleFour");
	}

	private void changePuzzleFive(){
		Application.LoadLevel ("puzzleFive");
	}

	private void changePuzzleSix(){
		Application.LoadLevel ("puzzleSix");
	}
	
	private void changePuzzleSeven(){
		Application.LoadLevel ("puzzleSeven");
	}
	
	private void changePuzzleEight(){
		Application.LoadLevel ("puzzleEight");
	}
	
	private void changePuzzleNine(){
		Application.LoadLevel ("puzzleNine");
	}
	
}
