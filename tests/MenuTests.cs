/*
 * Clicks the menu buttons and reads what the scripts leave behind: the music's AudioSource, the
 * fade's alpha through GUI.color, analytics progression events, the saved counters and the level
 * name given to LoadLevel. Each test builds only the objects it needs on HostTest's blank "test"
 * screen, so every wait is a count of 0.02 s frames.
 */
using System.IO;
using GameAnalyticsSDK;
using UnityEngine;
using Xunit;
using static GameAnalyticsSDK.GA_Progression.GAProgressionStatus;

public class MenuTests : HostTest {

	// Clicks the named button on a screen whose fade has cleared, and returns the scene loaded
	// once the click sound has played
	string ClickAndWait(string name) {
		Host.Fade();
		GameObject button = Host.Button(name, 3, 3);
		// 75 frames, by which time the fade has hidden itself, as
		// FadeClearsThenHidesAndFadesOutOnRequest shows.
		Host.Run(1.5f);
		Host.Click(button);
		// The two click frames must not change the scene yet; the load comes within the next 15
		// frames.
		Assert.Equal("test", Application.loadedLevelName);
		Host.Run(0.3f);
		return Application.loadedLevelName;
	}

	[Fact]
	public void MenuMusicPlaysStopsAndChangesVolume() {
		Host.MainScene();
		// One frame runs Start and Update, after which the music must already be playing.
		Host.Run(Host.Step);
		AudioSource source = GameObject.Find("Music").GetComponent<AudioSource>();
		Assert.True(source.isPlaying);
		Assert.Equal("menu music", source.clip.name);
		GameObject.Find("Music").GetComponent<BackgroundMusic>().setVolumen(0.25f);
		Assert.Equal(0.25f, source.volume);
		GameObject.Find("Music").GetComponent<BackgroundMusic>().stop();
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void FadeClearsThenHidesAndFadesOutOnRequest() {
		GameObject fade = Host.Fade();
		Host.Run(0.5f);
		// After 25 frames the alpha is 0.6, compared to three decimals.
		Assert.Equal(0.6f, GUI.color.a, 3);
		Host.Run(1f);
		Assert.False(fade.activeSelf);

		fade.SetActive(true);
		Assert.Equal(0.8f, fade.GetComponent<PlayGameTransition>().BeginFade(1));
		Host.Run(0.5f);
		Assert.Equal(0.4f, GUI.color.a, 3);
		Assert.True(fade.activeSelf);

		// A fade out begun before a new screen's first frame turns into a fade in
		Application.LoadLevel("mainScene");
		// Because this fade is built after LoadLevel, its first frame sends it Start and then
		// OnLevelWasLoaded.
		Host.Fade().GetComponent<PlayGameTransition>().BeginFade(1);
		Host.Run(0.5f);
		Assert.Equal(0.6f, GUI.color.a, 3);
	}

	[Fact]
	public void LevelButtonCountsReportsAndLoadsItsPuzzleAfterTheFade() {
		SaveLoadData.dataSaved.totalTimesPlayAnyLevel = 4;
		SaveLoadData.dataSaved.totalTimesPlayLevelFour = 1;
		SaveLoadData.save();
		// With dataSaved blanked, the 5 below can only come from the counters saved to the file
		// above.
		SaveLoadData.dataSaved = new DataSaved();
		Host.Fade();
		GameObject button = Host.Button("Button_Level_4", 0, 0);
		Host.Run(1.5f);

		Host.Click(button);
		// OnMouseDown is sent in Click's first frame, so the click happened one step before the
		// current time.
		float clickTime = Time.time - Host.Step;
		Assert.Equal((GAProgressionStatusStart, "PuzzleFour", "5", 2), Assert.Single(GameAnalytics.progressionEvents));
		Assert.Equal(5, SaveLoadData.dataSaved.totalTimesPlayAnyLevel);
		Assert.Equal(clickTime, GameData.initLevelTime, 3);
		Assert.Equal("PuzzleFour", GameData.levelPlayed);
		Assert.Contains("Button_Level_4 plays click", log.ToString());
		Host.Run(0.7f);
		Assert.True(GUI.color.a > 0);

		// A click while the load is pending counts nothing and changes no scene
		Host.Click(button);
		Assert.Single(GameAnalytics.progressionEvents);
		Assert.Equal(5, SaveLoadData.dataSaved.totalTimesPlayAnyLevel);
		Assert.Equal("test", Application.loadedLevelName);
		// So the load lands between about 0.74 and 0.84 s after the first click.
		Host.Run(0.1f);
		Assert.Equal("puzzleFour", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Button_Exit_Level", "selectLevelScene")]
	[InlineData("Button_Exit_Level2", "selectLevelScene2")]
	public void ExitButtonReportsAFailAndLeavesAfterTheClick(string name, string scene) {
		GameData.levelPlayed = "PuzzleThree";
		GameData.joinedPieces = 4;
		// With 75 frames of waiting plus the press frame, about 12.2 s have passed at the click,
		// and the event's score is expected as 12.
		GameData.initLevelTime = Time.time - 10.7f;
		Assert.Equal(scene, ClickAndWait(name));
		Assert.Equal((GAProgressionStatusFail, "PuzzleThree", "4", 12), Assert.Single(GameAnalytics.progressionEvents));
		Assert.Equal(0, GUI.color.a);
	}

	[Fact]
	public void HomeButtonLoadsTheMainScene() {
		Assert.Equal("mainScene", ClickAndWait("Button_Home"));
	}

	[Theory]
	[InlineData("buttonSiguiente", "selectLevelScene2")]
	[InlineData("buttonAtras", "selectLevelScene")]
	public void PageButtonsFadeAndLoadTheOtherPage(string name, string scene) {
		Assert.Equal(scene, ClickAndWait(name));
		Assert.True(GUI.color.a > 0);
	}

	[Theory]
	[InlineData("Button_Levels", "selectLevelScene")]
	[InlineData("Button_Levels2", "selectLevelScene2")]
	public void LevelsButtonsStopTheMusicFadeAndLoadALevelPage(string name, string scene) {
		AudioSource music = Host.Music().GetComponent<AudioSource>();
		Assert.Equal(scene, ClickAndWait(name));
		Assert.False(music.isPlaying);
		Assert.True(GUI.color.a > 0);
	}

	[Fact]
	public void CountersAreLoadedAndSavedOnEveryClick() {
		// HostTest points persistentDataPath at a fresh temporary folder.
		string file = Application.persistentDataPath + "/data.gd";
		File.WriteAllText(file, "{\"totalTimesPlayAnyLevel\":7,\"totalTimesPlayLevelOne\":2}");
		Host.SelectLevelScene();
		Host.Run(Host.Step);
		// One click raises both preloaded counters, 7 to 8 and 2 to 3.
		Host.Click(GameObject.Find("Button_Level_1"));

		// A restart reads them back
		SaveLoadData.dataSaved = new DataSaved();
		SaveLoadData.load();
		Assert.Equal(8, SaveLoadData.dataSaved.totalTimesPlayAnyLevel);
		Assert.Equal(3, SaveLoadData.dataSaved.totalTimesPlayLevelOne);

		// An unreadable file leaves the counters in place, and the next save mends it
		File.WriteAllText(file, "not json");
		Host.Click(GameObject.Find("Button_Level_1"));
		// It stays at 8 because this click comes while the first click's load is pending, when
		// clicks count nothing.
		Assert.Equal(8, SaveLoadData.dataSaved.totalTimesPlayAnyLevel);
		Assert.Contains("\"totalTimesPlayAnyLevel\":8", File.ReadAllText(file));
	}

	[Fact]
	public void GameDataStartResetsTheSharedValues() {
		GameData.initLevelTime = 3;
		GameData.initTime = 3;
		GameData.levelPlayed = "PuzzleTwo";
		GameData.joinedPieces = 5;
		new GameObject("GameData").AddComponent<GameData>();
		// One frame sends Start, which must put each shared value back.
		Host.Run(Host.Step);
		Assert.Equal(0, GameData.initLevelTime);
		Assert.Equal(0, GameData.initTime);
		Assert.Equal("none", GameData.levelPlayed);
		Assert.Equal(0, GameData.joinedPieces);
	}
}
