/*
 * Save writes a GameData as JSON to a file named after its saveGameName plus ".sav". Load
 * overwrites the shared static loadedGamedata in place from such a file, and leaves it unchanged
 * when the file does not exist.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class SaveLoad
{
	public static GameData loadedGamedata = new GameData();

	public GameData gameData;

	public static List<GameData> savedGamedatas = new List<GameData> ();

	public static void Save(GameData saveGame ){
		string json = JsonUtility.ToJson (saveGame);
		File.WriteAllText (saveGame.saveGameName + ".sav", json);
		Debug.Log("Saved Gamedata: " + saveGame.saveGameName);
	}

	public static void Load (string GamedataToLoad){
		if (File.Exists (GamedataToLoad + ".sav")) {
			string json = File.ReadAllText (GamedataToLoad + ".sav");
			JsonUtility.FromJsonOverwrite (json, loadedGamedata);
			Debug.Log ("Loaded Gamedata: " + loadedGamedata.saveGameName);




		}
	}
}
