/*
 * Base handler for FileParser; each method returns false to decline. Returning true from
 * ProcessLine stops the line from being read as key = value.
 */
using UnityEngine;

[System.Serializable()]
public class LineProcessor : MonoBehaviour
{
	public virtual bool ProcessLine(string s)
	{
		return false;
	}

	public virtual bool ProcessFloat(string key, float number)
	{
		return false;
	}

	public virtual bool ProcessString(string key, string s)
	{
		return false;
	}

	public virtual void FinishedLoading()
	{}
}
