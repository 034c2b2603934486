/*
 * Base class for game modes. It adds an OnGUI hook, empty by default, that GameLogicController
 * calls for the current mode.
 */
using System;


[Serializable]
public class GameLogicMode : LogicMode {
	public virtual void OnGUI() {}
}
