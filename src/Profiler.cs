/*
 * Times one named section at a time with the real-time clock: Start records the name and time,
 * Stop appends a ProfilerEntry with the elapsed seconds, and GetString lists the entries one per
 * line.
 */
using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class ProfilerEntry
{
	public string Text;
	public float TotalTime;
}


[Serializable]
public class Profiler
{
	public static bool m_Started = false;
	public static string m_Text;
	public static float m_StartTime = 0.0f;
	public  static Array m_Entries = new Array();
	
	/// <summary>
	/// Calling Start again before Stop overwrites the name and start time, so sections cannot nest.
	/// </summary>
	public static void Start( string Name )
	{
		m_Text = Name;
		m_Started = true;
		m_StartTime = Time.realtimeSinceStartup;
	}
	
	public static float Stop()
	{
		float t = Time.realtimeSinceStartup - m_StartTime;
		m_Started = false;
		
		ProfilerEntry pe = new ProfilerEntry();
		pe.Text = m_Text;
		pe.TotalTime = t;
		m_Entries.Add( pe );
		
		return t;
	}
	
	public static void Clear()
	{
		m_Entries = new Array();
	}
	
	public static string GetString()
	{
		string s = String.Empty;
		for( int i = 0; i < m_Entries.length; ++i )
		{
			ProfilerEntry pe = m_Entries[ i ] as ProfilerEntry;
			s += pe.Text + "=" + pe.TotalTime + "\n";
		}
		return s;
	}
	
	// For the compiler
	public virtual void Main(){}
}
