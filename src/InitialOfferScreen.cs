/*
 * Shows a one-time offer over the main menu once the ad manager reports the InitialOffer advert
 * ready, driven by repeated Update calls. All state is static: s_AddedControls doubles as the
 * shown flag, s_DoneOffering stops all further work, and s_UpdatesSinceClicked spaces out link
 * openings. An advert marked for a Playhaven burst is sent as a content request instead of being
 * drawn. Tapping the close box removes the controls and releases the advert; tapping elsewhere
 * opens the advert's link.
 */
using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class InitialOfferScreen {
	private static Array s_AddedControls;
	private static AdvertData s_OfferData;
	private static bool s_DoneOffering = false;
	private static int s_UpdatesSinceClicked = 0;
	private static bool s_DisplayedPlayhaven = false;
	
	public static bool IsActive() {
		return s_AddedControls != null;
	}
	
	private static void AddControls() {
		s_AddedControls = new Array();
		UIControl offerPicture = UIControlFactory.Instance().CreateControl("InitialOffer_DownloadedImage");
		Advert advert = AdManager.GetAdvert("InitialOffer");
		if (advert != null) {
			s_OfferData = advert.GetAdvertData();
			offerPicture.SetCustomTexture(s_OfferData.m_DownloadedTexture);
			s_AddedControls.Add(offerPicture);
			s_AddedControls.Add(UIControlFactory.Instance().CreateControl("InitialOffer_Background"));
			int i = 0;
			while (i < s_AddedControls.length) {
				UISystem.AddControl((UIControl)s_AddedControls[i]);
				i = i + 1;
			}
		}
	}
	
	private static void RemoveControls() {
		int i = 0;
		while (i < s_AddedControls.length) {
			UISystem.RemoveControl((UIControl)s_AddedControls[i]);
			i = i + 1;
		}
		s_AddedControls = null;
	}
	
	private static bool ClickedCloseButton() {
		Vector2 pos = Input.mousePosition;
		// Input.mousePosition counts y up from the bottom, so flipping it makes y count down from
		// the top, matching the Rect tests below.
		pos.y = Screen.height-pos.y;
		if (Input.GetMouseButton(0)) {
			Rect closeDimensions = new Rect();
			if (Build.UseHighResHUD()) {
				// The high-res layout uses a fixed pixel box, x from 100 to 250 and y from 30 to
				// 120, with strict bounds so the edges do not count.
				return (100 < pos.x && pos.x < 250 && 30 < pos.y && pos.y < 120);
			} else {
				// Otherwise the close box is a relative rect scaled to the screen by
				// Build.UIRescaleRect.
				RelRect relativeClose = new RelRect(40, 10, 60, 50);
				closeDimensions = relativeClose.GetRect();
				closeDimensions = Build.UIRescaleRect(closeDimensions);
				return (closeDimensions.xMin < pos.x && pos.x < closeDimensions.xMax && closeDimensions.yMin < pos.y && pos.y < closeDimensions.yMax);
			}
		}
		return false;
	}
	
	private static bool ClickedOffer() {
		return (Input.GetMouseButton(0) && !ClickedCloseButton());
	}
	
	private static bool IsPlayhavenPromotion() {
		Advert advert = AdManager.GetAdvert("InitialOffer");
		if (advert != null) {
			AdvertData data = advert.GetAdvertData();
			if (data != null && data.m_AdditionalData == "enableplayhavenburst") {
				return true;
			}
		}
		return false;
	}
	
	private static void DisplayPlayhavenPromotion() {
		if (!s_DisplayedPlayhaven) {
			Debug.Log("Displaying playhaven ad");
			PlayHaven.ContentRequest crBurst = new PlayHaven.ContentRequest(Build.PlayHavenToken(),Build.PlayHavenSecret(), "burst");
			crBurst.Send(true);
			s_DisplayedPlayhaven = true;
		}
	}
	
	private static void UpdateActive() {
		if (s_AddedControls == null) {
			if (AdManager.AdvertReady("InitialOffer")) {
				if (IsPlayhavenPromotion()) {
					DisplayPlayhavenPromotion();
					AdManager.ReleaseAdvert("InitialOffer");
					s_DoneOffering = true;
					AdManager.ReleaseAdvert("InitialOffer");
					return;
				} else {
					AddControls();
					AdManager.NotifyDisplayed("InitialOffer");
				}
			} else {
				return;
			}
		}
		// Counts updates since the offer was shown or last clicked. A click opens the link only
		// after more than five, so with the counter at 0 the sixth update is the first that can
		// open it, and holding the button reopens it about every six updates.
		s_UpdatesSinceClicked = s_UpdatesSinceClicked + 1;
		if (ClickedCloseButton()) {
			s_DoneOffering = true;
			RemoveControls();
			AdManager.ReleaseAdvert("InitialOffer");
		} else if (ClickedOffer() && s_UpdatesSinceClicked > 5) {
			AdManager.NotifyClicked("InitialOffer");
			s_UpdatesSinceClicked = 0;
			Application.OpenURL(s_OfferData.m_LinkURL);
		}
	}
	
	public static void Update() {
		if (!s_DoneOffering) {
			UpdateActive();
		}
	}
}
