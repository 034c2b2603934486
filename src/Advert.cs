/*
 * Fetches one advert for an ad point in stages, tracked by an ADS state code. Initialise posts
 * device and game details to the getconfig endpoint. Update polls the pending request. A non-empty
 * reply is parsed into AdvertData, and if it names an image, that image is downloaded and stored
 * as the texture. Any request error moves the state to ERROR. Display and click notifications are
 * sent only once an offer id has been parsed.
 */
using System;
using UnityEngine;

[Serializable]
public class Advert {
	
	private String m_AdPoint;
	private WWW m_WWW;
	/// <summary>
	/// Holds the latest notification request; its reply is not read here.
	/// </summary>
	private WWW m_TempWWW;
	private int m_State;
	
	private AdvertData m_AdvertData;

	public Advert () {
		m_AdPoint = String.Empty;
		m_State = ADS.INVALID;
	}

	public virtual AdvertData GetAdvertData () {
		return m_AdvertData;	
	}
		
	public virtual void SetAdPoint (String s) {
		m_AdPoint = s;
	}
	
	public virtual System.String GetAdPoint () {
		return m_AdPoint;
	}
	
	// -------------
	// PRivate Methods
	private String ServerBaseAddress() {
		return "http://appcontrol.example/";
	}

	/// <summary>
	/// Sent with getconfig: game name, ad point, game version, device id and model, platform, and
	/// screen width and height.
	/// </summary>
	private WWWForm CreateFormData () {		
		WWWForm form = new WWWForm();
		form.AddField ("appid", Build.GameNameString());
		form.AddField ("adpoint", m_AdPoint);
		form.AddField ("ver", Config.GetInt("game_version"));
		form.AddField ("UDID", SystemInfo.deviceUniqueIdentifier);
		form.AddField ("device", SystemInfo.deviceModel);
		form.AddField ("platform", Build.GetPlatformString());
		form.AddField ("xres", Screen.width);
		form.AddField ("yres", Screen.height);
		return form;
	}

	private String AssembleServerURL (String command) {
		return ServerBaseAddress() + command;
	}
	
	// ------------
	// Public Methods
	public virtual void Initialise () {
		String url = AssembleServerURL ("getconfig");
		WWWForm form = CreateFormData();
		// A WWW built with a WWWForm sends a POST request.
		m_WWW = new WWW (url, form);
		m_State = ADS.INITIALISING;
	}
	
	public virtual void NotifyAdDisplayed () {
		if (m_AdvertData != null && m_AdvertData.m_OfferId != null) {
			String url = AssembleServerURL ("displayed");
			// For offer id 42, the request path ends with displayed?offerid=42.
			url = url + "?offerid=" + m_AdvertData.m_OfferId;
			Debug.Log ("Notified displayed: " + url);
			m_TempWWW = new WWW (url);
		}
	}
		
	public virtual void NotifyAdClicked () {
		if (m_AdvertData != null && m_AdvertData.m_OfferId != null) {
			String url = AssembleServerURL ("clicked");
			url = url + "?offerid=" + m_AdvertData.m_OfferId;
			m_TempWWW = new WWW (url);
		}
	}

	/// <summary>
	/// Numeric values in the reply are accepted and ignored.
	/// </summary>
	public virtual bool ProcessFloat (String key, float number) {
		return true;
	}
	
	public virtual bool ProcessString (String key, String s) {
		// Only the keys image, link, id and add_data are stored; CheckForAdvert must create
		// m_AdvertData before parsing starts.
		if (key == "image") {
			Debug.Log ("m_ImageURL = " + s);
			m_AdvertData.m_ImageURL = s;
		}
		
		if (key == "link") 
			m_AdvertData.m_LinkURL = s;
		
		if (key == "id") 
			m_AdvertData.m_OfferId = s;
			
		if (key == "add_data") 
			m_AdvertData.m_AdditionalData = s;
		
		return true;
	}
	
	/// <summary>
	/// Reads the server reply with the config file reader; no line is taken whole.
	/// </summary>
	public virtual void ParseText (String s) {
		FileParser.ParseLines (s, line => false, ProcessFloat, ProcessString);
	}
	
	private void CheckForAdvert (String s) {
		// An empty or null reply changes neither the state nor the request.
		if (s != null && s.Length > 0) {
			m_AdvertData = new AdvertData ();
			ParseText (s);
			// If there is an offer to download then grab it, otherwise stop
			if (m_AdvertData.m_ImageURL != null && m_AdvertData.m_ImageURL.Length > 0) {
				m_WWW = new WWW (m_AdvertData.m_ImageURL);
				m_State = ADS.DOWNLOADING_OFFER;
			} else {
				Debug.Log ("No initial offer configured in server.");
				m_WWW = null;
				m_State = ADS.DONE;
			}
		}
	}

	
	private void AdvertDownloaded (Texture2D texture) {
		m_AdvertData.m_DownloadedTexture = texture;
		m_State = ADS.DONE;
		m_WWW = null;
		Debug.Log ("Ad downloaded successfully! ==> " + m_AdvertData.ToString());
	}
	
	
	/// <summary>
	/// Ready only after the image download has set a texture.
	/// </summary>
	public virtual bool AdvertReady () {
		return m_AdvertData != null && m_AdvertData.m_DownloadedTexture != null;	
	}
	
	/// <summary>
	/// Callers check AdvertReady first; with no data, this dereference throws.
	/// </summary>
	public virtual Texture2D GetAdvertTexture () {
		return m_AdvertData.m_DownloadedTexture;	
	}
	
	public virtual String GetAdvertLink () {
		return m_AdvertData.m_LinkURL;
	}
	
	/// <summary>
	/// Drops the data and the request, and always ends in DONE.
	/// </summary>
	public virtual void ReleaseAdvert () {
		m_WWW = null;
		if (m_AdvertData != null) {
			m_AdvertData.m_DownloadedTexture = null;
			m_AdvertData = null;
		}
		m_State = ADS.DONE;
	}

	public virtual void Update () {
		// Acts only after the pending request finishes; an error text wins over any stage.
		if (m_WWW != null && m_WWW.isDone) {			
			if (m_WWW.error != null && m_WWW.error.Length > 0) {
				Debug.Log ("Error: " + m_WWW.error);
				m_WWW = null;
				m_State = ADS.ERROR;
			} else {
				if (m_State == ADS.INITIALISING)
					CheckForAdvert (m_WWW.text);
				else if (m_State == ADS.DOWNLOADING_OFFER)
					AdvertDownloaded (m_WWW.texture);
				else {
					// In any other state, the request and data are dropped; ReleaseAdvert then
					// leaves the state at DONE rather than INVALID.
					m_WWW = null;
					m_State = ADS.INVALID;
					ReleaseAdvert();
				}
			}
		}
	}	
}
