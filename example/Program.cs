/*
 * Starts the game at mainScene and plays through one level with the pointer: Levels, level one,
 * the shuffle, a join and a group drag, every piece placed, the win modal, then Exit. Screens,
 * analytics events, sounds and piece states are printed as they happen.
 */
using System;
using UnityEngine;

public static class Program {
	static string screen;
	static Piece[] pieces;

	static void Main() {
		Application.LoadLevel("mainScene");
		Wait(1.5f);
		Host.Click(GameObject.Find("Button_Levels"));
		Wait(1.5f);
		Host.Click(GameObject.Find("Button_Level_1"));
		Wait(3f);
		PrintPieces("Shuffled");

		Host.Drag(At(pieces[1]), new Vector3(-2, -6, 0));
		Host.Drag(At(pieces[0]), new Vector3(-3.8f, -5.9f, 0));
		PrintPieces("Piece0 dropped by Piece1");
		Host.Drag(At(pieces[0]), new Vector3(3, -6, 0));
		PrintPieces("Group dragged by Piece0");

		foreach (Piece piece in pieces) {
			Host.Drag(At(piece), piece.finalPoint.position);
		}
		PrintPieces("All placed");
		Wait(1.6f);
		Console.WriteLine("Win modal shown: " + (GameObject.Find("AlphaWhite") != null));

		Host.Click(GameObject.Find("Button_Exit_Level"));
		Wait(0.5f);
		Console.WriteLine("Saved play counters: any level " + SaveLoadData.dataSaved.totalTimesPlayAnyLevel
			+ ", level one " + SaveLoadData.dataSaved.totalTimesPlayLevelOne + " (in " + Application.persistentDataPath + ")");
	}

	// Runs frames, building each screen as it is loaded
	static void Wait(float seconds) {
		for (int i = 0; i < Math.Round(seconds / Host.Step); i++) {
			if (screen != Application.loadedLevelName) {
				screen = Application.loadedLevelName;
				Console.WriteLine("Screen loaded: " + screen);
				if (screen == "mainScene") {
					Host.MainScene();
				} else if (screen == "selectLevelScene") {
					Host.SelectLevelScene();
				} else if (screen.StartsWith("puzzle")) {
					pieces = Host.PuzzleScene();
				}
			}
			FrameLoop.RunFrame(Host.Step);
		}
	}

	static Vector3 At(Piece piece) { return piece.transform.position; }

	static void PrintPieces(string title) {
		Console.WriteLine(title + ":");
		foreach (Piece piece in pieces) {
			Console.WriteLine("  " + piece.gameObject.name + " at " + (Vector2)piece.transform.position + ", state " + piece.state);
		}
	}
}
