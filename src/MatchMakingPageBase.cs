using System;
using UnityEngine;

/// <summary>
/// A page in the match making wizard
/// </summary>
[System.Serializable]
public class MatchMakingPageBase
{
	private bool 	m_Enabled;
	private string  m_TextureName;
	private Texture2D m_Texture;
	
	/// <summary>
	/// For subclasses that call Init themselves after their own setup.
	/// </summary>
	protected MatchMakingPageBase()
	{
	}
	
	public MatchMakingPageBase( string textureName)
	{
		Init( textureName);
	}
	
	protected virtual void Init( string textureName)
	{
		if( textureName == null || textureName.Length == 0)
			Debug.LogError( "Invalid texture name in " + this);
		m_TextureName = textureName;
		m_Texture = null;
		m_Enabled = false;
	}
	
	public virtual bool GetEnabled() { return m_Enabled;}
	
	/// <summary>
	/// Sets whether this page is active
	/// </summary>
	/// <param name='b'>
	/// True to mark page as active
	/// </param>
	public virtual void SetEnabled( bool b)
	{
		m_Enabled = b;
		// The texture loads only while the page is enabled and drops otherwise, so at most the
		// active page holds its background.
		if( m_Enabled && m_Texture == null)
		{
			// The high-res HUD uses the "_ipad" texture variant, falling back to the base name
			// when it is missing.
			if( Build.UseHighResHUD())
				m_Texture = (Texture2D) Resources.Load( m_TextureName + "_ipad");
			if( m_Texture == null)
				m_Texture = (Texture2D) Resources.Load( m_TextureName);
			if( m_Texture == null)
				Debug.LogError( "Failed to load texture " + m_TextureName);
		}
		else if( !m_Enabled)
		{
			// Free memory
			m_Texture = null;
		}
	}
	
	/// <summary>
	/// Calculates the Rect value you need in order to have the specified texture be displayed so that the
	/// top left as at coordinate (0,0)
	/// </summary>
	/// <returns>
	/// The position and size of the Rect.
	/// </returns>
	/// <param name='tex'>
	/// The texture you want to know the rect for.
	/// </param>
	private Rect AlignWithTopLeft( Texture2D tex)
	{
		Rect rect = new Rect();
        if (Build.UseHighResHUD())
			rect = new RelRect(-224, -272, tex.width, tex.height).GetRect();
		else
			rect = new RelRect(  0,    0, tex.width, tex.height).GetRect();
		return rect;
	}
	
	
	public virtual void Update()
	{
	}
	
	public virtual void OnGUI()
	{
		if( m_Texture != null)
		{
			CHK.DO( GetEnabled(), "Should be disabled.");
			Rect rect = AlignWithTopLeft( m_Texture);
			rect = Build.UIRescaleRect( rect);
			GUI.DrawTexture( rect, m_Texture);
		}
	}
}
