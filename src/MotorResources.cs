/*
 * Bit flags for body resources, combined and tested as bitwise masks.
 */
using System;

[System.Serializable]

public class MotorResources
{
	public MotorResources ()
	{
	}

	public static int WholeBody = 1;
	public static int Eyes=2;
	public static int Mouth=4;

	public virtual void Main()
	{
		
	}
	
}
