/*
 * Static registry of Advert objects, one per ad-point string. InitAdvert creates an advert and
 * starts its config request; a repeated ad point is logged and ignored. Queries and notifications
 * for an unknown ad point return false or do nothing. Update must be called regularly so each
 * advert can move through its download states.
 */
using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class AdManager {
	
	private static Array m_AllAdverts = new Array();	

	public static void InitAdvert (String adpoint) {
		if (GetAdvert (adpoint) != null) {
			Debug.Log ("Cannot initialise advert " + adpoint + " as it already exists in the manager.");		
		} else {
			Advert newAdvert = new Advert ();
			newAdvert.SetAdPoint (adpoint);
			newAdvert.Initialise();
			m_AllAdverts.Add (newAdvert);
		}
	}
	
	public static Advert GetAdvert (String adpoint) {
		int length = m_AllAdverts.length;
		for (int i=0; i < length; i++) {
			Advert check = (Advert)m_AllAdverts[i];
			// C# string equality compares the text, so any equal ad-point string matches.
			if (check.GetAdPoint() == adpoint) {
				return check;
			}
		}
		return null;	
	}
	
	public static bool AdvertReady (String adpoint) {
		Advert check = GetAdvert (adpoint);
		return check != null && check.AdvertReady();
	}
	
	public static void NotifyDisplayed (String adpoint) {
		Advert check = GetAdvert(adpoint);
		if (check != null) check.NotifyAdDisplayed();
	}
	public static void NotifyClicked (String adpoint) {
		Advert check = GetAdvert(adpoint);
		if (check != null) check.NotifyAdClicked ();
	}
	
	public static void ReleaseAdvert (String adpoint) {
		int length = m_AllAdverts.length;
		for (int i=0; i < length; i++) {
			Advert check = (Advert)m_AllAdverts[i];
			if (check.GetAdPoint() == adpoint) {
				Debug.Log ("Released advert: " + i);
				m_AllAdverts.RemoveAt(i);
				// Stops after the first match, since RemoveAt shifts later entries and the cached
				// length no longer fits.
				break;
			}
		}	
		
	}

	
	public static void Update () {
		int length = m_AllAdverts.length;
		for (int i=0; i < length; i++) {
			Advert advert = (Advert)m_AllAdverts[i];
			if (advert != null) advert.Update();
		}		
	}
}
