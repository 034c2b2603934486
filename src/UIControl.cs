/*
 * Base type for UI controls. It holds a screen rect, a UV range, enabled and visible flags, a
 * name, a texture name and a z offset. Setup applies a UIControlDef in this order: size, then an
 * aligned or plain position, then a high-res position override, then UVs and names. Most setters
 * that change layout or state call NotifyChanged, which tells UISystem its contents changed.
 * SetPos, SetPosIPad, SetTextureName and SetCustomTexture do not notify.
 */
using System;
using UnityEngine;

[Serializable()]
public
class UIControl
{
	protected Rect m_Dimensions;
	protected Vector2 m_UVMin;
	protected Vector2 m_UVMax;
	protected bool m_Enabled;
	protected bool m_Visible;
	protected string m_Name;
	protected string m_TextureName;
	protected Texture2D m_CustomTexture;
	protected float m_ZOffset;
	
	public UIControl()
	{
		m_Enabled = true;
		m_Visible = true;
		m_Name = String.Empty;
	}

	public virtual void SetDimensions(Rect d)
	{
		m_Dimensions = d;
		NotifyChanged();
	}

	public virtual void SetUVMin(Vector2 uv)
	{
		m_UVMin = uv;
		NotifyChanged();
	}
	
	public virtual void SetUVMax(Vector2 uv)
	{
		m_UVMax = uv;
		NotifyChanged();
	}

	public virtual void SetUVs(Vector2 min, Vector2 max)
	{
		SetUVMin(min);
		SetUVMax(max);
	}
	
	public virtual void SetEnabled(bool b)
	{
		// Notifies only on an actual change, so repeating the same value stays silent.
		if (b != m_Enabled)
		{
			m_Enabled = b;
			NotifyChanged();
		}
	}
	
	public virtual void SetVisible(bool b)
	{
		if (b != m_Visible)
		{
			m_Visible = b;
			NotifyChanged();
		}
	}

	public virtual void SetCustomTexture(Texture2D t)
	{
		m_CustomTexture = t;
	}
	
	public virtual Texture2D GetCustomTexture()
	{
		return m_CustomTexture;
	}

	private Vector2 m_Size;
	
	/// <summary>
	/// Keeps the unscaled size for GetSize. The width and height come from RelRect's conversion,
	/// while the current x and y are saved and restored so a resize leaves the position in place.
	/// SetDimensions already notifies, so a resize notifies twice.
	/// </summary>
	public virtual void SetSize(Vector2 size)
	{
		m_Size = size;
		float x = m_Dimensions.x;
		float y = m_Dimensions.y;
		SetDimensions(new RelRect(0,0,(int)size.x,(int)size.y).GetRect());
		m_Dimensions.x=x;
		m_Dimensions.y=y;
		NotifyChanged();
	}
	
	public virtual Vector2 GetSize()
	{
		return m_Size;
	}
	
	public virtual Rect Dimensions()
	{
		return m_Dimensions;
	}
	
	public virtual Vector2 UVMin()
	{
		return m_UVMin;
	}
	
	public virtual Vector2 UVMax()
	{
		return m_UVMax;
	}
	
	public virtual Vector2 GetTopLeftUV()
	{
		// Stored v values are flipped as 1 - v; top corners use min y and bottom corners use max
		// y. UVMin (0.1, 0.25) gives a top-left of (0.1, 0.75).
		return new Vector2(m_UVMin.x,1-m_UVMin.y);
	}

	public virtual Vector2 GetBottomLeftUV()
	{
		return new Vector2(m_UVMin.x,1-m_UVMax.y);
	}
	
	public virtual Vector2 GetTopRightUV()
	{
		return new Vector2(m_UVMax.x,1-m_UVMin.y);
	}
	
	public virtual Vector2 GetBottomRightUV()
	{
		return new Vector2(m_UVMax.x,1-m_UVMax.y);
	}
	
	public virtual bool IsEnabled()
	{
		return m_Enabled;
	}
	
	public virtual bool IsVisible()
	{
		return m_Visible;
	}
	
	public virtual float GetZOffset()
	{
		return m_ZOffset;
	}

	public virtual string GetName()
	{
		return m_Name;
	}

	public virtual string GetTextureName()
	{
		return m_TextureName;
	}

	public virtual void SetTextureName(string n)
	{
		m_TextureName = n;
	}

	public virtual void SetPos(Vector2 pos)
	{
		// Width and height pass through RelRect unchanged (as whole pixels); only the position is
		// moved by the centring margin.
		m_Dimensions = new RelRect((int)pos.x,(int)pos.y,(int)m_Dimensions.width,(int)m_Dimensions.height).GetRect();
	}
	
	public virtual void SetPosIPad(Vector2 pos)
	{
		SetPos(pos);
		// Moves the converted rect left by 224 and up by 272 after SetPos.
		m_Dimensions.x -= 224;
		m_Dimensions.y -= 272;
	}
	
	public virtual Vector2 GetPos()
	{
		return RelRect.InversePos(m_Dimensions);
	}

	protected virtual void NotifyChanged()
	{
		UISystem.NotifyContentsChanged();
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnRemove()
	{
	}
	
	/// <summary>
	/// Flags are tested in this order, so a later flag wins: with HCentre and Right both set, Right
	/// decides x. Example: screen width 480, size 100, pos.x 10 with HCentre gives (480-100)/2+10 =
	/// 200.
	/// </summary>
	protected virtual Vector2 CalcScreenAlignedPosition(int align, Vector2 size, Vector2 pos)
	{
		Vector2 p = pos;
		Vector2 scrSize = Build.GetScreenRes();
		if ((align & Alignment2D.HCentre) != 0) p.x = (scrSize.x-size.x)/2+pos.x;
		if ((align & Alignment2D.VCentre) != 0) p.y = (scrSize.y-size.y)/2+pos.y;
		if ((align & Alignment2D.Right) != 0) p.x = scrSize.x-size.x+pos.x;
		if ((align & Alignment2D.Left) != 0) p.x = pos.x;
		if ((align & Alignment2D.Top) != 0) p.y = pos.y;
		if ((align & Alignment2D.Bottom) != 0) p.y = scrSize.y-size.y+pos.y;
		return p;
	}
	
	public virtual void Setup( UIControlDef def )
	{
		// Size must be applied before positioning because the aligned positions below read
		// GetSize().
		if ( def.has_Size )
		{
			SetSize( def.Size );
		}
		
		if ( def.has_PreferredPos )
		{
			if ( def.has_Align )
			{
				Vector2 p = CalcScreenAlignedPosition( def.Align, GetSize(), def.PreferredPos );
				SetPos( p );
			}			
			else SetPos( def.PreferredPos );
		}		
		
		// Under the high-res HUD, an IPadPos replaces whatever position PreferredPos set.
		if (Build.UseHighResHUD())
		{
			if ( def.has_IPadPos )
			{
				if ( def.has_Align )
				{
					Vector2 iPadPos = CalcScreenAlignedPosition( def.Align, GetSize(), def.IPadPos );
					SetPosIPad( iPadPos );
				}			
				else SetPosIPad( def.IPadPos );
			}
		}
		
		if ( def.has_UVs_Normal )
		{
			// The Vector4 packs the min UV in x,y and the max UV in z,w.
			SetUVs( new Vector2( def.UVs_Normal.x, def.UVs_Normal.y ), new Vector2( def.UVs_Normal.z, def.UVs_Normal.w ) );
		}
				
		// Values missing from the def keep their current state; m_Name, for example, stays empty
		// from the constructor.
		if ( def.has_Name )       m_Name = def.Name;
		if ( def.has_TextureName )     m_TextureName = def.TextureName;
		if ( def.has_ZOffset )    m_ZOffset = def.ZOffset;
	}
}
