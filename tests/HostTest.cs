using System;
using System.IO;
using GameAnalyticsSDK;
using UnityEngine;
using Xunit;

// The engine stand-in and the scripts share static state
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a new screen, with fresh counters, events, pieces and save folder
public abstract class HostTest : IDisposable {
	protected readonly StringWriter log = new StringWriter();
	readonly string dataPath = Directory.CreateTempSubdirectory().FullName;

	protected HostTest() {
		Console.SetOut(log);
		Application.persistentDataPath = dataPath;
		Application.LoadLevel("test");
		Input.mousePressed = false;
		Input.touches = new Touch[0];
		GameAnalytics.progressionEvents.Clear();
		SaveLoadData.dataSaved = new DataSaved();
		Piece.resetInitPositions();
		Piece.Z_INDEX = 1;
	}

	public void Dispose() {
		Directory.Delete(dataPath, true);
	}
}
