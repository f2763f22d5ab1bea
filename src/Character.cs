using System.Collections.Generic;
using UnityEngine;

public class Character {

	public string character_name;
	//adding unlocked option to characters from the start
	public bool unlocked;
	public GameObject characterMenuPrefab, characterLockedMenuPrefab;
	public AudioClip entranceSounds;
	public string characterBio;
	public GameObject fullWorkingPlayerPrefab;
	/// <summary>
	/// Every character costs 2000 unless this is changed.
	/// </summary>
	public int cost = 2000;
}

//character list which we can update from unity inspector whenever we create new characters
//serialisedField fields with deault values
[System.Serializable]
public class AddCharacters  {
	public List <string>character_name = new List<string>();
	public List <bool> unlocked = new List <bool> ();
	public List <int> cost = new List <int> ();
	public List <GameObject> characterMenuPrefab = new List <GameObject> (),characterLockedMenuPrefab = new List <GameObject> ();
	public List <AudioClip> entranceSounds = new List <AudioClip> ();
	public List <string> characterBio = new List <string> ();
}
