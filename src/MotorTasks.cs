/*
 * Static fields shared between game logic and motor functions. Callers post requests such as
 * Speak, TouchBodyPart or HitBodyPart, and the modes read and clear them.
 */
using System;
using UnityEngine;

[System.Serializable]

public class MotorTasks
{
	public static DialogueEntry LastGirlStatement;

	public static bool JustReturned=false;

	public static bool DoReact;
	public static int ScoreChange;
	public static string ReactAnimation;
	public static bool Celebrate;

	public static bool UseLingerie;

	public static string Speak=string.Empty;
	public static bool AllowInteraction=false;
	public static string CutsceneText;
	public static string CutsceneImageName;

	/// <summary>
	/// -1 means no touch is pending, and the two Hit fields use the same convention.
	/// </summary>
	public static int TouchBodyPart=-1;

	public static bool AllowHeadtracking;

	public static int HitBodyPart=-1;
	public static int HitBodyPartDirection=-1;

	public static bool AllowShake;

	public static string LastStatsId;

	public static bool AnimAllowsHeadtracking = true;

	public MotorTasks ()
	{
	}

	public static void Reset()
	{
		SetSelectedActivityIndex(-1);
		DoReact=false;
	}

	public static void SetSelectedActivityIndex(int idx)
	{
		// The selected activity index is kept in PlayerPrefs, so unlike the static fields it
		// outlasts the session.
		PlayerPrefs.SetInt ("SelectedActivityIndex", idx);
	}

	public static int GetSelectedActivityIndex()
	{
		return PlayerPrefs.GetInt ("SelectedActivityIndex");
	}

	public virtual void Main()
	{
	}
}
