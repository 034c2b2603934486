/*
 * A static registry that sorts controls into groups by texture name, one group per name. It
 * forwards update, removal, change and shutdown calls to the groups. Update first drops empty
 * groups and resets the HUD button flag, then updates each remaining group. Initialise only runs
 * Shutdown.
 */
using System;

[System.Serializable]
public class UISystem
{

	public UISystem()
	{
	}

	private static string m_DefaultTextureName = "specific/textures/ui/controls";

	private static UnityScript.Lang.Array s_ControlGroups = new UnityScript.Lang.Array();

	public static void AddControl(UIControl c)
	{
		if (c != null)
		{
			string textureName = null;
			// A missing or empty texture name falls back to the default atlas.
			if (c.GetTextureName() == null || c.GetTextureName() == string.Empty)
			{
				textureName = m_DefaultTextureName;
			}
			else
			{
				textureName = c.GetTextureName();
			}
			// Adds the control to the first group with the same texture name, or creates that
			// group. AddControl does not check for an existing registration; AddControl_Unique
			// does.
			checked
			{
				for (int i = 0; i < s_ControlGroups.length; i++)
				{
					UISystemControlGroup group = (UISystemControlGroup)s_ControlGroups[i];
					if (group.GetTextureName() == textureName)
					{
						group.AddControl(c);
						return;
					}
				}
				UISystemControlGroup newGroup = new UISystemControlGroup(textureName);
				s_ControlGroups.Add(newGroup);
				newGroup.AddControl(c);
			}
		}
	}

	public static void AddControl_Unique(UIControl c)
	{
		if (!IsControlAdded(c))
		{
			AddControl(c);
		}
	}

	/// <summary>
	/// Searches the groups in creation order and returns the first match.
	/// </summary>
	public static UIControl GetControlByName(string name)
	{
		int i = 0;
		while (i < s_ControlGroups.length)
		{
			UISystemControlGroup group = (UISystemControlGroup)s_ControlGroups[i];
			UIControl controlByName = group.GetControlByName(name);
			if (controlByName != null)
			{
				return controlByName;
			}
			i++;
		}
		return null;
	}

	public static bool RemoveControl(UIControl el)
	{
		int i = 0;
		while (i < s_ControlGroups.length)
		{
			UISystemControlGroup group = (UISystemControlGroup)s_ControlGroups[i];
			if (group.RemoveControl(el))
			{
				return true;
			}
			i++;
		}
		return false;
	}

	public static bool IsControlAdded(UIControl el)
	{
		int i = 0;
		while (i < s_ControlGroups.length)
		{
			UISystemControlGroup group = (UISystemControlGroup)s_ControlGroups[i];
			if (group.IsControlAdded(el))
			{
				return true;
			}
			i++;
		}
		return false;
	}

	public static bool RemoveGroup(UISystemControlGroup g)
	{
		checked
		{
			for (int i = 0; i < s_ControlGroups.length; i++)
			{
				// Groups are compared by reference, and the matching group is shut down before it
				// leaves the list.
				if (s_ControlGroups[i] == g)
				{
					g.Shutdown();
					s_ControlGroups.RemoveAt(i);
					return true;
				}
			}
			return false;
		}
	}

	public static void RemoveAllControls()
	{
		checked
		{
			for (int i = 0; i < s_ControlGroups.length; i++)
			{
				UISystemControlGroup group = (UISystemControlGroup)s_ControlGroups[i];
				group.RemoveAllControls();
			}
		}
	}

	public static void RemoveEmptyGroups()
	{
		checked
		{
			for (int i = 0; i < s_ControlGroups.length; i++)
			{
				UISystemControlGroup group = (UISystemControlGroup)s_ControlGroups[i];
				if (group.GetControlCount() == 0)
				{
					group.Shutdown();
					s_ControlGroups.RemoveAt(i);
					// Restarts the scan from the beginning after a removal, because RemoveAt
					// shifts the later groups down.
					i = -1;
				}
			}
		}
	}

	public static void Update()
	{
		RemoveEmptyGroups();
		// Cleared before the groups update, so buttons set it only for the current frame.
		UITasks.HudButtonDown = false;
		checked
		{
			for (int i = 0; i < s_ControlGroups.length; i++)
			{
				UISystemControlGroup group = (UISystemControlGroup)s_ControlGroups[i];
				group.Update();
			}
		}
	}

	public static void Shutdown()
	{
		checked
		{
			for (int i = 0; i < s_ControlGroups.length; i++)
			{
				UISystemControlGroup group = (UISystemControlGroup)s_ControlGroups[i];
				group.Shutdown();
			}
			// Removes whichever groups are empty after being shut down.
			RemoveEmptyGroups();
		}
	}

	public static void NotifyContentsChanged()
	{
		checked
		{
			for (int i = 0; i < s_ControlGroups.length; i++)
			{
				UISystemControlGroup group = (UISystemControlGroup)s_ControlGroups[i];
				group.NotifyContentsChanged();
			}
		}
	}

	public static void Initialise()
	{
		Shutdown();
	}

	public virtual void Main()
	{
	}
}
