using System.Collections.Generic;
using UnityEngine;

public class Wheel {

	public string wheelName;
	//adding unlocked option to wheels from the start
	public bool unlocked;
	public GameObject wheelMenuPrefab, wheelLockedMenuPrefab;
	public AudioClip entranceSounds;
	public string wheelStats;
	public GameObject fullWorkingWheelPrefab;
	/// <summary>
	/// Every wheel costs 2000 unless this is changed.
	/// </summary>
	public int cost = 2000;
}

//wheel list which we can update from unity inspector whenever we create new wheels
//serialisedField fields with deault values
[System.Serializable]
public class AddWheels {
	public List <string> wheelName = new List<string>();
	public List <bool> unlocked = new List <bool> ();
	public List <int> cost = new List <int> ();
	public List <GameObject> wheelMenuPrefab = new List <GameObject> (),wheelLockedMenuPrefab = new List <GameObject> ();
	public List <AudioClip> entranceSounds = new List <AudioClip> ();
	public List <string> wheelStats = new List <string> ();
}
