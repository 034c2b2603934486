/*
 * Two integer ids for dialog debug modes: 0 selects a dialog and 1 plays it.
 */
using System;
using UnityEngine;


[Serializable]
public class DialogDebugModes {
	     
    static public int SelectDialog = 0;
	static public int PlayDialog = 1;
	
}

[Serializable]
public class DialogDebugMode : LogicMode {
	public virtual void OnGUI() {}
}
