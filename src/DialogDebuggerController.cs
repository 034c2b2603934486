/*
 * A lazily created singleton controller for the dialog debugger. It adds only the accessor, so its
 * behaviour is whatever LogicController provides.
 */
using System;
using UnityEngine;


[Serializable]
public class DialogDebuggerController : LogicController {
	
	public static DialogDebuggerController s_Instance = null;
	
	public DialogDebuggerController() {
	}
	
	public static DialogDebuggerController Instance() {
    	if (DialogDebuggerController.s_Instance == null)
        	DialogDebuggerController.s_Instance = new DialogDebuggerController();
    	return DialogDebuggerController.s_Instance;
	} 

}
