/*
 * Mood flags are distinct powers of two, so several combine into one mask.
 */
using System;

[Serializable]
public class MoodTypes
{
	public MoodTypes() //Constructor
	{
	}
	
	public static int Bad = 1;
	public static int Neutral = 2;
	public static int Good = 4;
	public static int Breakup = 8;
	public static int Intro = 16;
	public static int Returned = 32;
	public static int Plead = 64;
}
