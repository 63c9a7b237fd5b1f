using System;
using System.IO;
using UnityEngine;

/// <summary>
/// This script is used for saving and loading game files. 
/// The file keeps its own extension so that none becomes associated
/// 
/// When we save we are also using Data from GameDat.Cs
/// </summary>
public class SaveLoadData : MonoBehaviour {

	public static DataSaved dataSaved = new DataSaved();

	/// <summary>
	/// Saves the data.
	/// </summary>
	public static void save(){
		File.WriteAllText (Application.persistentDataPath + "/data.gd", JsonUtility.ToJson (dataSaved));
	}

	/// <summary>
	/// Loads the data.
	/// </summary>
	public static void load(){
		Debug.Log ("Cargado! " + Application.persistentDataPath);
		if (File.Exists (Application.persistentDataPath + "/data.gd")) {
			try {
				DataSaved loaded = JsonUtility.FromJson<DataSaved> (File.ReadAllText (Application.persistentDataPath + "/data.gd"));
				if (loaded != null) {
					dataSaved = loaded;
				}
			} catch (ArgumentException) {
				// An unreadable file leaves the current data in place
			}
		}
	}
};
