/*
 * Base achievement rule: Achievements.Update awards one when Update returns true, which this
 * default never does.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement {
	
	public Achievement () {
	}
	
	public virtual bool Update() {
		return false;
	}

}
