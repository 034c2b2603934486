using System;
using UnityEngine;

// This is using inheritance from MonoBehaviour, using MB data storage and callback flows.

[System.Serializable]
public class GameUI : MonoBehaviour
{
	/// <summary>
	/// A MonoBehaviour whose data and callbacks come from Unity, not from these motor classes.
	/// </summary>
	public GameUI ()
	{
	}

	public virtual void Main()
	{
		
	}
}
