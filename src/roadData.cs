/*
 * Serializable setting holding a single rail repeat count, default 10.
 */
using UnityEngine;

[System.Serializable]
public class roadData {

	public int repeatRailAmout = 10;
}
