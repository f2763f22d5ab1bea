/*
 * Serializable holder for a score and a coin count, with no behaviour.
 */
using System;
using UnityEngine;

[System.Serializable]
public class EconomicData {
	public int score;
	public int coinAmount;

}
