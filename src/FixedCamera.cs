/*
 * Moves the main camera between five fixed framings of a character, easing from the current pose
 * to the chosen one. All state is static: SetTargetPosition stores the new position and look-at
 * point and restarts the clock through StartInterpolating, and Update advances the clock, blends
 * along a smoothstep curve and writes the result to Camera.main. Initialise must run first so that
 * the previous, current and target poses agree and the first frame does not animate.
 */
using System;
using UnityEngine;

[System.Serializable]
public class FixedCamera
{
	public static int POS_HEAD = 0;
	public static int POS_CHEST = 1;
	public static int POS_LEGS = 2;
	public static int POS_SHOES = 3;
	public static int POS_FULLBODY = 4;
	
	private static Vector3 m_PreviousPosition;
	private static Vector3 m_PreviousLookAt;
	private static Vector3 m_TargetPosition;
	private static Vector3 m_TargetLookAt;
	private static Vector3 m_CurrentPosition;
	private static Vector3 m_CurrentLookAt;
	private static float m_Time;
	/// <summary>
	/// Length in seconds of each camera move.
	/// </summary>
	private static float INTERPOLATION_TIME = 1.0f;
	
	public static void Initialise ()
	{
		SetTargetPosition(POS_FULLBODY);
		
		m_PreviousPosition = m_TargetPosition;
		m_PreviousLookAt = m_TargetLookAt;
		
		m_CurrentPosition = m_TargetPosition;
		m_CurrentLookAt = m_TargetLookAt;
		// Setting the clock to the full duration puts the blend at its end, so the camera starts
		// already at the full-body pose.
		m_Time = INTERPOLATION_TIME;		// for start, we want to force no interpolation
	}
	
	public static void EvaluateCurve ()
	{
		float t = m_Time / INTERPOLATION_TIME;
		
		if ( t > 1 ) t = 1;			// cap to finish
		
		// Smoothstep eases in and out: t = 0.25 becomes 0.0625 * 2.5 = 0.15625, and t = 0.5 stays
		// 0.5.
		t = t * t * (3 - 2 * t);	//  SmoothStep
		
		m_CurrentPosition = m_PreviousPosition + (m_TargetPosition - m_PreviousPosition) * t;
		m_CurrentLookAt = m_PreviousLookAt + (m_TargetLookAt - m_PreviousLookAt) * t;
	}	
	
	public static void StartInterpolating ()
	{
		// A new move starts from the current blended pose, so retargeting mid-move continues from
		// where the camera is instead of jumping.
		m_PreviousPosition = m_CurrentPosition;
		m_PreviousLookAt = m_CurrentLookAt;
		
		m_Time = 0;
	}
	
	public static void SetTargetPositionFrom (int idx, Vector3 CurrPos, Vector3 CurrTarget)
	{
		// Overwriting the current pose first makes the coming move start from the given camera
		// pose.
		m_CurrentPosition = CurrPos;
		m_CurrentLookAt = CurrTarget;
		
		SetTargetPosition(idx);
	}
	
	public static void SetTargetPosition (int idx)
	{
		Vector3 TargetPosition = default(Vector3), TargetLookAt = default(Vector3);
		switch (idx) {
		case 0:		// head
			TargetPosition = new Vector3(-0.15f,2.0f,0.7f);
			TargetLookAt = new Vector3(0.0f,2.1f,0.0f);
			break;
		case 1:		// chest
			TargetPosition = new Vector3(0.2f,1.6f,0.9f);
			TargetLookAt = new Vector3(0.0f,1.6f,0.0f);
			break;
		case 2:		// legs
			TargetPosition = new Vector3(-0.7f,0.7f,1.3f);
			TargetLookAt = new Vector3(0.0f,0.7f,0.0f);
			break;
		case 3:		// shoes
			TargetPosition = new Vector3(0.0f,0.5f,1.5f);
			TargetLookAt = new Vector3(0.0f,0.5f,0.0f);
			break;
		case 4:		// full body
			TargetPosition = new Vector3(0.0f,1.2f,2.3f);
			TargetLookAt = new Vector3(0.0f,1.2f,0.0f);
			break;			
		// For any other index CHK.DO is called with false; if control returns, both targets keep
		// the zero vectors from the declaration and the camera eases toward the origin.
		default:
			CHK.DO(false, "Invalid body part index (*)");
		break;
		}
		
		m_TargetPosition = TargetPosition;
		m_TargetLookAt = TargetLookAt;
		
		StartInterpolating ();
	}
	
	public static void PositionCamera ()
	{
		Camera.main.gameObject.transform.position  = m_CurrentPosition;
		Camera.main.gameObject.transform.LookAt(m_CurrentLookAt);
	}
	
	public static void Update ()
	{
		m_Time += Time.deltaTime;
		
		EvaluateCurve ();
		
		PositionCamera ();
	}
}
