/*
 * A logic mode whose owner is treated as a UIPage through a cast.
 */
using UnityEngine;

[System.Serializable]
public class UIPageMode:LogicMode {

public virtual UIPage GetUIPage() {
	return (UIPage)GetOwner();
}

} // UIPageMode
