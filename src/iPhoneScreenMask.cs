/*
 * In the editor with the low-res HUD, covers everything outside the centred 320x480 area with four
 * large texture strips on each GUI pass; otherwise the component removes itself.
 */
using System;
using UnityEngine;

[Serializable]
public class iPhoneScreenMask : MonoBehaviour {

	public Texture TextureToUse;
	
	public virtual void OnGUI()
	{
		if( Application.isEditor && Build.UseHighResHUD() == false )
		{
			GUI.DrawTexture( new RelRect(320,0,1000,1000).GetRect(),TextureToUse);
			GUI.DrawTexture( new RelRect(-1000,0,1000,1000).GetRect(),TextureToUse);
			GUI.DrawTexture( new RelRect(-1000,-1000,2000,1000).GetRect(),TextureToUse);
			GUI.DrawTexture( new RelRect(-1000,480,2000,1000).GetRect(),TextureToUse);
		}
		else
		{
			Destroy(this);
		}
	}
	
	public virtual void Main() {}
}
