/*
 * Serializable tuning values for stall, coin, power-up and boolean chances.
 */
using System;
using UnityEngine;
[System.Serializable]
public class Probabilities {
	public float stallProbability = 0.7f;
	public float coinProbability = 0.5f;
	public float powerUpProbability = 0.2f;
	public float randomBoolean = 0.7f;
}
