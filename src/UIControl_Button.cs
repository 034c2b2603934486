/*
 * A clickable control that swaps between up, down and ghosted texture coordinates based on mouse
 * input polled in Update. A press starts only when a mouse button goes down over the control, and
 * it counts as a click only when released over it. The click flag lasts until the next Update.
 * While disabled the control shows the ghost coordinates, and re-enabling restores the up ones.
 */
using System;

[System.Serializable]
public class UIControl_Button : UIControl
{

	public UnityEngine.Vector2 m_TCUpMin;

	public UnityEngine.Vector2 m_TCUpMax;

	public UnityEngine.Vector2 m_TCDownMin;

	public UnityEngine.Vector2 m_TCDownMax;

	public UnityEngine.Vector2 m_TCGhostMin;

	public UnityEngine.Vector2 m_TCGhostMax;

	public bool m_IsDown;

	public bool m_WasPressed;

	public bool m_ClickedOnce;

	public bool m_Ghosted;

	public UIControl_Button()
	{
	}

	public override void SetVisible(bool b)
	{
		base.SetVisible(b);
		// Hiding drops a pending click, so a hidden button never reports one.
		if (!b)
		{
			m_WasPressed = false;
		}
	}

	public virtual void SetUpUVs(UnityEngine.Vector2 min, UnityEngine.Vector2 max)
	{
		m_TCUpMin = min;
		m_TCUpMax = max;
		SetUpTCs();
	}

	public virtual void SetDownUVs(UnityEngine.Vector2 min, UnityEngine.Vector2 max)
	{
		m_TCDownMin = min;
		m_TCDownMax = max;
		NotifyChanged();
	}

	public virtual void SetGhostUVs(UnityEngine.Vector2 min, UnityEngine.Vector2 max)
	{
		m_TCGhostMin = min;
		m_TCGhostMax = max;
		NotifyChanged();
	}

	public virtual bool Clicked()
	{
		return m_Visible && m_WasPressed;
	}

	/// <summary>
	/// Returns true on the first call after a click; later calls return false until Update clears
	/// m_ClickedOnce.
	/// </summary>
	public virtual bool ClickedOnce()
	{
		bool clicked;
		if (Clicked() && !m_ClickedOnce)
		{
			m_ClickedOnce = true;
			clicked = true;
		}
		else
		{
			clicked = false;
		}
		return clicked;
	}

	public virtual bool IsDown()
	{
		return m_IsDown;
	}

	private void SetUpTCs()
	{
		SetUVs(m_TCUpMin, m_TCUpMax);
	}

	private void SetDownTCs()
	{
		SetUVs(m_TCDownMin, m_TCDownMax);
	}

	private void SetGhostedTCs()
	{
		SetUVs(m_TCGhostMin, m_TCGhostMax);
	}

	private bool IsMouseOver()
	{
		UnityEngine.Vector2 mouse = UnityEngine.Input.mousePosition;
		// Input.mousePosition counts y up from the bottom of the screen; flipping it puts the
		// point in the same top-down space as the control's rect.
		mouse.y = UnityEngine.Screen.height - mouse.y;
		UnityEngine.Rect rect = Build.UIRescaleRect(m_Dimensions);
		return !(rect.x > mouse.x) && !(rect.y > mouse.y) && !(rect.x + rect.width < mouse.x) && !(rect.y + rect.height < mouse.y);
	}

	public override void Update()
	{
		base.Update();
		// Click flags last for exactly one Update, so callers must poll after this runs.
		m_WasPressed = false;
		m_ClickedOnce = false;
		if (m_Enabled)
		{
			if (m_Ghosted)
			{
				SetUpTCs();
				m_IsDown = false;
				m_WasPressed = false;
				m_Ghosted = false;
			}
			if (IsMouseOver())
			{
				if (UnityEngine.Input.GetMouseButton(0) || UnityEngine.Input.GetMouseButton(1))
				{
					// Requiring the down edge means a drag that starts elsewhere and slides onto
					// the button does not press it.
					if (!m_IsDown && (UnityEngine.Input.GetMouseButtonDown(0) || UnityEngine.Input.GetMouseButtonDown(1)))
					{
						m_IsDown = true;
						SetDownTCs();
					}
					// Marks that the HUD holds the mouse; UISystem.Update clears this flag each
					// frame before updating controls.
					UITasks.HudButtonDown = true;
				}
				else
				{
					if (m_IsDown)
					{
						SetUpTCs();
						m_IsDown = false;
						m_WasPressed = true;
					}
				}
			}
			else
			{
				// Moving off the button while it is held cancels the press without a click.
				if (m_IsDown)
				{
					SetUpTCs();
					m_IsDown = false;
					m_WasPressed = false;
				}
			}
		}
		else
		{
			if (!m_Ghosted)
			{
				SetGhostedTCs();
				m_IsDown = false;
				m_WasPressed = false;
				m_Ghosted = true;
			}
		}
	}

	public override void Setup(UIControlDef def)
	{
		base.Setup(def);
		if (def.has_UVs_Down)
		{
			SetDownUVs(new UnityEngine.Vector2(def.UVs_Down.x, def.UVs_Down.y), new UnityEngine.Vector2(def.UVs_Down.z, def.UVs_Down.w));
		}
		if (def.has_UVs_Ghost)
		{
			SetGhostUVs(new UnityEngine.Vector2(def.UVs_Ghost.x, def.UVs_Ghost.y), new UnityEngine.Vector2(def.UVs_Ghost.z, def.UVs_Ghost.w));
		}
		// Normal UVs are applied last because SetUpUVs also displays them.
		if (def.has_UVs_Normal)
		{
			SetUpUVs(new UnityEngine.Vector2(def.UVs_Normal.x, def.UVs_Normal.y), new UnityEngine.Vector2(def.UVs_Normal.z, def.UVs_Normal.w));
		}
	}

	public virtual void Main()
	{
	}
}
