/*
 * Draws a full-screen black texture whose alpha drops by half the frame time on each GUI call. The
 * component removes itself once alpha reaches zero.
 */
using UnityEngine;

[System.Serializable()]
public class FadeFromBlack : MonoBehaviour
{
	public float alphaFadeValue = 1.0f;
	public Texture2D blackTexture;
	public int updateCount;


	// Update is called once per frame
	public virtual void Update ()
	{
		if(alphaFadeValue <= 0)
			Object.Destroy(this);
	}

	public virtual void OnGUI()
	{
		GUI.color=new Color(1,1,1,alphaFadeValue);

		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), blackTexture);
		
		// The fade waits until more than three OnGUI calls have passed. From alpha 1 it then takes
		// about two seconds if OnGUI runs once per frame.
		if(updateCount > 3)
			alphaFadeValue -= Time.deltaTime/2;
		updateCount++;
	}
}
