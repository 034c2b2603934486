/*
 * Holds one advert offer: the image and link URLs, the offer id, extra data and the downloaded
 * texture. ToString prints them line by line for logging. Only the extra data starts as an empty
 * string; the other fields start null.
 */
using System;
using UnityEngine;

[Serializable]
public class AdvertData {

	
	public Texture2D m_DownloadedTexture;
	
	public String m_ImageURL;
	public String m_LinkURL;
	public String m_OfferId;
	
	public String m_AdditionalData;

	public AdvertData () {
		m_AdditionalData = String.Empty;
	}

	public override String ToString () {
		return  "URL = " + m_ImageURL + "\n" +
				"Link = " + m_LinkURL + "\n" +
				"Id = " + m_OfferId + "\n" +
				"AddData = " + m_AdditionalData + "\n" +
				"Texture = " + m_DownloadedTexture;
	}
}
