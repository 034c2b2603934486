/*
 * A MonoBehaviour that holds no state and has only an empty Main method.
 */
using UnityEngine;

[System.Serializable]
public class LevelUpHUD:MonoBehaviour {

public virtual void Main() {
}

} // LevelUpHUD
