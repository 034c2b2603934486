/*
 * Mode ids for the achievement screens: board is 0, single item is 1.
 */
using System;
using UnityEngine;

[Serializable]
public class Achievement_Modes {
	static public int ShowItem = 1;
	static public int BoardMode = 0;
	
}
