/*
 * Loads one texture in Awake and then stretches it across the whole screen on every OnGUI call.
 * The resource name comes from SolveTextureName, which subclasses override to choose a different
 * image. When the high-res HUD is in use, an "_ipad" variant of that name is tried first.
 */
using System;
using UnityEngine;

[Serializable()]
public 
class BackGroundImage:UnityEngine.MonoBehaviour
{
	private Texture2D m_Texture;
	
	public string textureName;
	
	public bool KeepOriginalSize;
	public bool AlignWithZero;
	
	public virtual string SolveTextureName()
	{
		return textureName;				
	}
	
	public virtual void Awake()
	{
		// Loads only when no texture is held yet.
		if ( m_Texture == null )
		{
			string textureName = SolveTextureName();
			// Example: name "bg" under the high-res HUD tries "bg_ipad" first. If that resource is
			// missing, Resources.Load gives null and the next line loads plain "bg".
			if (Build.UseHighResHUD()) m_Texture = (Texture2D)Resources.Load( textureName+"_ipad" );
			if (m_Texture == null) m_Texture = (Texture2D)Resources.Load( textureName );
		}
	}
	
	public virtual Rect FullScreenRect()
	{
		int x = Screen.width/2;
		int y = Screen.height/2;
		return new Rect(x,y,Screen.width,Screen.height);
	}
	
	public virtual Rect CenterTextureOnScreen(Texture2D tex)
	{
		int x = (Screen.width - tex.width)/2;
		int y = (Screen.height - tex.height)/2;
		return new Rect(x,y,tex.width,tex.height);
	}
	
	public virtual Rect AlignWithTopLeft(Texture2D tex)
	{
		Rect r;
		
		if (Build.UseHighResHUD()) r = new RelRect(0,0,tex.width,tex.height).GetRect();
		else r = new RelRect(0,0,tex.width,tex.height).GetRect();
		
		return r;
	}
		
	public virtual void OnGUI()
	{
		if (m_Texture != null)
		{
			// The rect always covers the full screen, so the texture is stretched to screen size
			// whatever its own dimensions are.
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), m_Texture);
		}
	}
}
