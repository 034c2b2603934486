using System;
using UnityEngine;

[System.Serializable]
public class Slider
{
	/// <summary>
	/// PlayerPrefs key where the chosen index is stored.
	/// </summary>
	private string 	m_AttributeName;
	private string 	m_TextureName;
	private int 	m_XPos;
	private int 	m_YPos;
	private int 	m_X_Ipad;
	private int 	m_Y_Ipad;
	/// <summary>
	/// Number of positions; stored values run from 0 to m_Count - 1.
	/// </summary>
	private int 	m_Count = 1;
	private int 	m_Padding = 2;
	private int 	m_Padding_Ipad = 4;
	private bool 	m_DrawAll = false;
	private Texture2D m_Texture;
	
	public Slider( string TextureName, string AttributeName, int XPos, int YPos, int X_Ipad, int Y_Ipad, int Count, int Padding, int Padding_Ipad) 
	{
		m_TextureName = TextureName;
		m_AttributeName = AttributeName;
		m_XPos = XPos;
		m_YPos = YPos;
		m_X_Ipad = X_Ipad;
		m_Y_Ipad = Y_Ipad;
		m_Count = Count;
		m_Padding = Padding;
		m_Padding_Ipad = Padding_Ipad;
		
		Init();
	}
	
	public virtual void Init()
	{
		if( m_Texture == null)
		{
			string baseName = m_TextureName;
			if( Build.UseHighResHUD())
				m_Texture = (Texture2D) Resources.Load( baseName + "_ipad");
			if( m_Texture == null)
				m_Texture = (Texture2D) Resources.Load( baseName);
		}
		// The texture must exist; TextureRect reads its width and height.
		CHK.DO( m_Texture != null, "Failed loading texture.");
		
		// On the high-res HUD the iPad position and padding replace the standard ones for good.
		if( Build.UseHighResHUD())
		{
			m_XPos    = m_X_Ipad;
			m_YPos    = m_Y_Ipad;
			m_Padding = m_Padding_Ipad;
		}
	}
	
	/// <summary>
	/// Gets a texture drawing location for a button i.e. how to align the button
	/// relative to the other buttons.
	/// </summary>
	/// <returns>
	/// The texture rect.
	/// </returns>
	/// <param name='i'>
	/// The index of the button.
	/// </param>
	public virtual Rect TextureRect( int i)
	{
		// Position i sits i steps of (width + padding) right of m_XPos; e.g. a 30px star with
		// padding 6 gives x = m_XPos + 2*36 at i = 2.
		return new RelRect( m_XPos + i * (m_Texture.width + m_Padding), 
			  m_YPos,
			  m_Texture.width,
			  m_Texture.height).GetRect();		
	}
	
	public virtual void OnGUI()
	{
		if( m_Texture != null)
		{
			for( int i = 0; i < m_Count; ++i)
			{
				// Only the selected position is drawn; an unset key reads 0, so the first position
				// shows by default.
				if( m_DrawAll || PlayerPrefs.GetInt( m_AttributeName) == i)
				{
					Rect rect = Build.UIRescaleRect( TextureRect( i));
					GUI.DrawTexture( rect, m_Texture);
				}
				
			}		
		}
	}	
	
	/// <summary>
	/// Checks whether the user has just touched or clicked on screen
	/// </summary>
	/// <returns>
	/// True if touch/touch detected
	/// </returns>
	public virtual bool Touched()
	{
		// True for every frame the button is held, so dragging across the row keeps updating the
		// choice.
		if( Input.GetMouseButton( 0))
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Gets the touch position in screen space
	/// </summary>
	public virtual Vector2 GetTouchPosition()
	{
		Vector3 pos = Input.mousePosition;
		// Input measures y from the bottom while GUI measures it from the top, so y is flipped.
		return new Vector2( pos.x, Screen.height - pos.y);		
	}	
		
	// Checks if the rect r overlaps with the point p, where p is the provided touch coordinate in
	// GUI space.
	public virtual bool RectIntersect( Rect r, Vector2 p)
	{
        // Strict comparisons: a touch exactly on an edge doesn't count.
        return (r.x < p.x &&
            r.y < p.y &&
            r.x + r.width > p.x &&
            r.y + r.height > p.y);
	}
	
	public virtual void Update()
	{
		if( Touched())
		{				
			Vector2 touchDown = GetTouchPosition();
			for( int i = 0; i < m_Count; ++i)
			{
				Rect rect = Build.UIRescaleRect( TextureRect( i));
				if( RectIntersect( rect, touchDown))
				{
					// The first hit rect wins; a touch that misses every rect leaves the value as
					// it was.
					PlayerPrefs.SetInt( m_AttributeName, i);
					break;
				}
			}
		}		
	}
}
