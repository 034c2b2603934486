/*
 * On Start, decodes the image in imageTextAsset, blends each partly transparent pixel toward
 * tintColor, makes it opaque, and shows it on this object's material; OldStart instead paints a
 * procedural gray-and-white pattern.
 */
using System;
using UnityEngine;

[Serializable]
public class ManipulateTexture : MonoBehaviour
{
    public TextAsset imageTextAsset;
    public Color tintColor;
    
    public virtual void OldStart ()
    {
        Texture2D texture = new Texture2D (256,256);
        GetComponent<Renderer>().material.mainTexture = texture;
        for (var y = 0; y < texture.height; ++y) {
        for (var x = 0; x < texture.width; ++x){
            Color color = ((x & y) == 0 ? Color.gray: Color.white);
            texture.SetPixel(x, y, color);
          }
        }
        texture.Apply();
    }
    
    
    public virtual void Start()
    {
        Texture2D MyT2D = new Texture2D( 4, 4 );
        // LoadImage resizes the texture to the decoded image's size.
        MyT2D.LoadImage( imageTextAsset.bytes );
        for (var y = 0; y < MyT2D.height; ++y)
        {
	        for (var x = 0; x < MyT2D.width; ++x)
	        {
	            Color c = MyT2D.GetPixel( x, y );
	            if( c.a < 1 )
	            {
		            // Lerp by alpha: an alpha of 0 gives pure tintColor, and 0.5 gives an even
		            // mix.
		            c = Color.Lerp( tintColor, c, c.a );
	            }
	            
	            c.a = 1.0f;
	            MyT2D.SetPixel( x, y, c );
            }
        }
        MyT2D.Apply();
	    GetComponent<Renderer>().material.mainTexture = MyT2D;
    }
    
    public virtual void Main(){}
}
