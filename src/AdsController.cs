/*
 * Shows a full-screen interstitial advert between scenes and then hands control back to the
 * loader. Awake builds an image control from the "Interstitial" advert's data and picks one of
 * three paths from its extra-data string: a PlayHaven content request, an iAd overlay on top of
 * the image, or the plain image with open-link and continue buttons. Update drives the chosen path
 * each frame, and each path ends in ResumeLoading, which releases the advert, starts loading the
 * next one and resumes the Loader. AllowAds is a static check for whether this screen applies to
 * the next scene.
 */
using System;
using UnityEngine;
using PlayHaven;

[System.Serializable]
public class AdsController : MonoBehaviour
{
	/// <summary>
	/// Seconds counted down in Update; the continue button is enabled once its integer part reaches
	/// 0. Awake starts it at 0.
	/// </summary>
	public float m_Timer;
	public bool m_iAdShown;
	public AdvertData m_AdData;
	public bool m_AllowIad;
	/// <summary>
	/// Frames since the last accepted open-link click; a click only counts once more than 3 frames
	/// have passed, so one press cannot open the URL several times.
	/// </summary>
	public int m_UpdatesSinceClicked;
	
	public bool m_AllowPlayHaven;
	/// <summary>
	/// Frames seen in PlayHaven mode: the content request goes out on the 2nd Update and loading
	/// resumes on the 5th.
	/// </summary>
	public int m_PlayHavenUpdateCount;
	
	public AdsController()
	{
	}
	
	/* unity event functions */
	
	public void Awake ()
	{
		// initialise
		this.m_Timer = 0;
		this.m_iAdShown = false;
		
		UISystem.Initialise();
		
		// The image control is created and added even when there is no advert; its texture is only
		// set when advert data exists.
		UIControl ad_downloaded_image = UIControlFactory.Instance().CreateControl("InitialOffer_DownloadedImage");
		
		// create the advert data
		Advert advert = AdManager.GetAdvert("Interstitial");
		
		if ( advert != null)
		{
			m_AdData = advert.GetAdvertData();		
			if ( m_AdData != null)
			{
				ad_downloaded_image.SetCustomTexture(m_AdData.m_DownloadedTexture);
				
				// Both flags test the same string, so at most one can be true, and any other value
				// leaves both false.
				m_AllowIad = (m_AdData.m_AdditionalData == "enableiad");
				m_AllowPlayHaven = (m_AdData.m_AdditionalData == "enableplayhaveninterstitial");
				
				// Data without a downloaded texture is dropped, so Update sees no advert and
				// resumes loading on its first frame; the display is only reported when there is
				// an image.
				if ( m_AdData.m_DownloadedTexture != null)
				{
					AdManager.NotifyDisplayed("Interstitial");
				}
				else
				{
					// reset advert
					m_AdData = null;
				}
			}
		}		
		
		
		UISystem.AddControl(ad_downloaded_image);
		
		// The buttons exist only outside PlayHaven mode, which is also the only path where Update
		// looks them up by name.
		if (!m_AllowPlayHaven)
		{
			UISystem.AddControl(UIControlFactory.Instance().CreateControl("Ads_Button_OpenLink"));
			UISystem.AddControl(UIControlFactory.Instance().CreateControl("Ads_Button_Continue"));
	
			UISystem.GetControlByName("Ads_Button_Continue").SetEnabled(false);
		}
		else
		{
			m_PlayHavenUpdateCount = 0;
		}
	}
	
	/// <summary>
	/// Every exit from this screen goes through here: the shown advert is released, the next one is
	/// started, and the loader continues.
	/// </summary>
	public void ResumeLoading ()
	{
		// unload this advert
		AdManager.ReleaseAdvert("Interstitial");
		
		// load the next advert so that it's ready for the next time around
		AdManager.InitAdvert("Interstitial");
		
		Loader.ResumeLoading();
	}
	
	public void Update ()
	{
		if (m_AllowPlayHaven)
		{
			m_PlayHavenUpdateCount++;
			
			// The counter only grows, so each equality check fires exactly once.
			if (m_PlayHavenUpdateCount == 2)
			{
				PlayHaven.ContentRequest request = new PlayHaven.ContentRequest(Build.PlayHavenToken(), Build.PlayHavenSecret(), "interstitial");
				request.Send(true);
			}
			
			if (m_PlayHavenUpdateCount == 5)
			{
				ResumeLoading();
			}
		}
		else
		{
			// if there is no ad data, they move on automatically
			if (m_AdData == null)
			{
				ResumeLoading();
			}
			else
			{
				if (m_AllowIad)
				{
					if (m_AllowIad && !m_iAdShown)
					{	
						// The iAd is shown at most once; if it cannot be shown this frame, the
						// check repeats next frame.
						if ( OBJCPlugin.iAd_CanShowAd() )
						{
							OBJCPlugin.iAd_ShowAd();
							m_iAdShown = true;
						}
					}
				}
				
				// decrement timer
				if (m_Timer > 0) m_Timer -= Time.deltaTime;
				
				// convert to int
				int min_seconds = (int)m_Timer;
				
				// enable the continue button only when the timer is zero
				UIControl_TextButton continue_button = (UIControl_TextButton)UISystem.GetControlByName("Ads_Button_Continue");
				
				UIControl_TextButton open_button = (UIControl_TextButton)UISystem.GetControlByName("Ads_Button_OpenLink");
				
				m_UpdatesSinceClicked++;
				if (open_button.Clicked() && m_UpdatesSinceClicked > 3)
				{
					m_UpdatesSinceClicked = 0;
					AdManager.NotifyClicked("Interstitial");
					Application.OpenURL(m_AdData.m_LinkURL);
				}
				
				if (min_seconds == 0)
					continue_button.SetEnabled(true);
				
				// When an iAd is showing and cannot be hidden yet, the click is ignored and the
				// screen stays; the return skips the UI and advert updates after loading resumes.
				if (continue_button.IsEnabled() && continue_button.Clicked())
					if (!m_iAdShown || OBJCPlugin.iAd_CanHideAd())
					{
						if (m_iAdShown) OBJCPlugin.iAd_HideAd();
						ResumeLoading();
						return;
					}
				
				UISystem.Update();
				
				AdManager.Update();
			}
		}
	}
	
	public void OnDisable ()
	{
		UISystem.Shutdown();
	}
	
	/* static functions */
	public static bool AllowAds(int nextLevel)
	{
		// All three must hold: a free build, the game scene next, and an interstitial already
		// loaded.
		if ( Build.IsFreeVersion() && nextLevel == Loader.SCENE_GAME && AdManager.AdvertReady("Interstitial") )
		{
			return true;
		}
		
		return false;
	}
}
