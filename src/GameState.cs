/*
 * Serializable class that declares no members, so it stores no data.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GameState {
	

}
