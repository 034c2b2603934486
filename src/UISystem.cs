using System;

/// <summary>
/// Static registry of controls grouped by texture name, so controls that share a texture are
/// updated and torn down together.
/// </summary>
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
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(c, null))
		{
			string text = null;
			// A missing or empty texture name falls back to the default controls texture, so those
			// controls share one group.
			if (c.GetTextureName() == null || c.GetTextureName() == string.Empty)
			{
				text = m_DefaultTextureName;
			}
			else
			{
				text = c.GetTextureName();
			}
			checked
			{
				for (int i = 0; i < s_ControlGroups.length; i++)
				{
					object obj = s_ControlGroups[i];
					if (!(obj is UISystemControlGroup))
					{
						obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(UISystemControlGroup));
					}
					UISystemControlGroup uISystemControlGroup = (UISystemControlGroup)obj;
					if (uISystemControlGroup.GetTextureName() == text)
					{
						// Adds the control without checking for duplicates. Use AddControl_Unique
						// to avoid adding it twice.
						uISystemControlGroup.AddControl(c);
						return;
					}
				}
				UISystemControlGroup uISystemControlGroup2 = new UISystemControlGroup(text);
				s_ControlGroups.Add(uISystemControlGroup2);
				uISystemControlGroup2.AddControl(c);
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

	public static UIControl GetControlByName(string name)
	{
		int num = 0;
		UIControl result;
		while (checked(num < s_ControlGroups.length))
		{
			object obj = s_ControlGroups[num];
			if (!(obj is UISystemControlGroup))
			{
				obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(UISystemControlGroup));
			}
			UISystemControlGroup uISystemControlGroup = (UISystemControlGroup)obj;
			UIControl controlByName = uISystemControlGroup.GetControlByName(name);
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(controlByName, null))
			{
				result = controlByName;
				return result;
			}
			num = checked(num + 1);
		}
		result = null;
		return result;
	}

	public static bool RemoveControl(UIControl el)
	{
		int num = 0;
		bool result;
		while (checked(num < s_ControlGroups.length))
		{
			object obj = s_ControlGroups[num];
			if (!(obj is UISystemControlGroup))
			{
				obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(UISystemControlGroup));
			}
			UISystemControlGroup uISystemControlGroup = (UISystemControlGroup)obj;
			if (uISystemControlGroup.RemoveControl(el))
			{
				result = true;
				return result;
			}
			num = checked(num + 1);
		}
		result = false;
		return result;
	}

	public static bool IsControlAdded(UIControl el)
	{
		int num = 0;
		bool result;
		while (checked(num < s_ControlGroups.length))
		{
			object obj = s_ControlGroups[num];
			if (!(obj is UISystemControlGroup))
			{
				obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(UISystemControlGroup));
			}
			UISystemControlGroup uISystemControlGroup = (UISystemControlGroup)obj;
			if (uISystemControlGroup.IsControlAdded(el))
			{
				result = true;
				return result;
			}
			num = checked(num + 1);
		}
		result = false;
		return result;
	}

	public static bool RemoveGroup(UISystemControlGroup g)
	{
		checked
		{
			for (int i = 0; i < s_ControlGroups.length; i++)
			{
				// Shuts the group down before removing it from the list.
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(s_ControlGroups[i], g))
				{
					g.Shutdown();
					s_ControlGroups.RemoveAt(i);
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// Empties every group but keeps the groups. The next Update removes them as empty groups.
	/// </summary>
	public static void RemoveAllControls()
	{
		checked
		{
			for (int i = 0; i < s_ControlGroups.length; i++)
			{
				object obj = s_ControlGroups[i];
				if (!(obj is UISystemControlGroup))
				{
					obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(UISystemControlGroup));
				}
				UISystemControlGroup group = (UISystemControlGroup)obj;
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
				object obj = s_ControlGroups[i];
				if (!(obj is UISystemControlGroup))
				{
					obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(UISystemControlGroup));
				}
				UISystemControlGroup uISystemControlGroup = (UISystemControlGroup)obj;
				if (uISystemControlGroup.GetControlCount() == 0)
				{
					uISystemControlGroup.Shutdown();
					s_ControlGroups.RemoveAt(i);
					// The scan restarts from index 0 after each removal, so no group is skipped
					// when the list shifts.
					i = -1;
				}
			}
		}
	}

	public static void Update()
	{
		// Empty groups are dropped before updating, and the HUD press flag is reset so buttons can
		// set it again this frame.
		RemoveEmptyGroups();
		UITasks.HudButtonDown = false;
		checked
		{
			for (int i = 0; i < s_ControlGroups.length; i++)
			{
				object obj = s_ControlGroups[i];
				if (!(obj is UISystemControlGroup))
				{
					obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(UISystemControlGroup));
				}
				UISystemControlGroup group = (UISystemControlGroup)obj;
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
				object obj = s_ControlGroups[i];
				if (!(obj is UISystemControlGroup))
				{
					obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(UISystemControlGroup));
				}
				UISystemControlGroup group = (UISystemControlGroup)obj;
				group.Shutdown();
			}
			// Removes only the groups that end up empty after shutdown.
			RemoveEmptyGroups();
		}
	}

	public static void NotifyContentsChanged()
	{
		checked
		{
			for (int i = 0; i < s_ControlGroups.length; i++)
			{
				object obj = s_ControlGroups[i];
				if (!(obj is UISystemControlGroup))
				{
					obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(UISystemControlGroup));
				}
				UISystemControlGroup group = (UISystemControlGroup)obj;
				group.NotifyContentsChanged();
			}
		}
	}

	/// <summary>
	/// Initialising is the same as shutting down whatever is currently registered.
	/// </summary>
	public static void Initialise()
	{
		Shutdown();
	}

	public virtual void Main()
	{
	}
}
