using System.Collections.Generic;
using UnityEngine;

public class PlayersData : MonoBehaviour {

	//global instance used to store all players data
	public static PlayersData playerData;

	//player objects stored in a list
	public List <GameObject> players;
	

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	//function to add a player to the list
	public void addNewPlayer (GameObject player){
		// The list is appended to as given, so adding the same player twice keeps both entries.
		players.Add (player);
	}
}
