/*
 * Integer state codes for the Advert request cycle, running from INVALID through ERROR.
 */
using System;
using UnityEngine;

[Serializable]
public class ADS {
	public static int INITIALISING = 0;
	
	// States
	public static int INVALID = -1;
	public static int DOWNLOADING_OFFER = 1;
	public static int OFFER_READY = 2;
	public static int DONE = 3;
	public static int ERROR = 255;
}
