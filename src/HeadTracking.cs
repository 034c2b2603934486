/*
 * Turns the object named B_Head toward the object named Main Camera, blending the rotation in and
 * out. DoUpdate must be called repeatedly: calls before both objects are found perform the lookup,
 * and later calls track. All state is static, so only one head and one camera are tracked.
 * Tracking ramps up only when MotorTasks allows it and the camera lies within 40 degrees of the
 * head's facing. Each frame that ramps up clears MotorTasks.AllowHeadtracking, so it must be set
 * again for tracking to continue.
 */
using UnityEngine;

[System.Serializable()]
public class HeadTrackingState
{
		public static int Inactive = 0;
		public static int Active = 1;
}

[System.Serializable()]
public class HeadTracking 
{
	private static float s_Amount;
	private static Transform s_Target;
	private static GameObject s_HeadBone;
	private static float s_AngleThreshold = 40.0f;
	private static Vector3 s_LateCamPos = new Vector3();

	public static void DoUpdate()
	{
		if(s_HeadBone != null)
			DoHeadTracking();
		else
			Initialise();
	}
	
	private static void Initialise()
	{
		GameObject mc = GameObject.Find("Main Camera");
		if(mc != null)
		{
			s_Target = mc.transform;
			s_HeadBone = GameObject.Find("B_Head");
			s_LateCamPos = mc.transform.position;
		}
	}
	
	private static bool IsWithinThreshold()
	{
		Vector3 trueUp = new Vector3(0,1,0);
		// angle between head 'direction' and head->target direction
		Vector3 htDir = s_Target.transform.position - s_HeadBone.transform.position;
		htDir.Normalize();
		// The head's facing is taken as the negated first row of its world matrix and compared
		// with the unit direction to the camera.
		Vector4 headDir_R4 = -s_HeadBone.transform.localToWorldMatrix.GetRow(0);
		Vector3 headDir = new Vector3(headDir_R4.x, headDir_R4.y, headDir_R4.z);
		headDir.Normalize();
		
		float ndotl = Vector3.Dot(headDir, htDir);
		// The dot product of two unit vectors gives the angle, converted here to degrees. For
		// example, a dot of 0.766 is about 40 degrees, the threshold.
		float angle = (Mathf.Acos(ndotl) * 57.29578f); // 360/(pi*2)
		
		return angle <= s_AngleThreshold;
	}
	
	private static void DoHeadTracking()
	{
		if(MotorTasks.AllowHeadtracking && IsWithinThreshold() && MotorTasks.AnimAllowsHeadtracking)
		{
			// The weight moves by three per second and is clamped to 0..1, so a full blend in or
			// out takes about a third of a second.
			s_Amount += Time.deltaTime * 3;
			s_Amount = Mathf.Min(s_Amount, 1.0f);
			
			// This is me being careful
			MotorTasks.AllowHeadtracking = false;
		}
		else
		{
			s_Amount -= Time.deltaTime * 3;
			s_Amount = Mathf.Max(s_Amount, 0);
		}
		
		// interpolate latest camera position to take some of the 'sharpness' off the tracking	
		s_LateCamPos += (s_Target.transform.position - s_LateCamPos) * 0.1f;

		
		// Below 0.01, the bone's rotation is not touched at all.
		if(s_Amount > 0.01f)
		{
			Vector3 trueUp = new Vector3(0,1,0);
			Vector3 htDir = s_LateCamPos - s_HeadBone.transform.position;
			htDir.Normalize();			
			
			// A fixed correction (-90 about z, then 90 about x) is applied after the look rotation
			// so the result lines up with the bone's axes.
			Quaternion c = Quaternion.AngleAxis(-90, new Vector3(0,0,1));
			c = c * Quaternion.AngleAxis(90, new Vector3(1,0,0));
			
			Quaternion targetRot = Quaternion.LookRotation(htDir, trueUp) * c;
			
			// Slerping from the bone's current rotation by the weight each frame blends the
			// tracked pose over whatever rotation it already has.
			s_HeadBone.transform.rotation = Quaternion.Slerp(s_HeadBone.transform.rotation, targetRot, s_Amount);
		}
		
	}
}
