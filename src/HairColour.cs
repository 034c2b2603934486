/*
 * Hair colour ids 0 to 2 with display names; any other id gives "*invalid*".
 */
using System;

[Serializable]
public class HairColour
{
	public HairColour() //Constructor
	{
	}
	
	public static int Black;
	public static int Brown = 1;
	public static int Blond = 2;
	
	public static string ToString(int i)
	{
		return i == 0 ? "Black" : (i == 1 ? "Brown" : (i == 2 ? "Blonde" : "*invalid*"));
	}
}
