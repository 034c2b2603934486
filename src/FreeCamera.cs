/*
 * Pans, zooms and orbits a camera around a target in response to mouse or touch input, keeping it
 * within set horizontal distance and height limits. All state is static; Initialise stores the
 * camera and takes the first mouse snapshot. Each Update applies input movement, then the
 * constraints, then the look-at, skipping all three while a HUD button is held, and always takes a
 * new mouse snapshot last so the next frame's DeltaTouch measures motion since this frame. The
 * target is the object set through SetTargetGameObject or, when none is set, the game character.
 */
using System;
using UnityEngine;

[System.Serializable]
public class FreeCamera
{
	/// <summary>
	/// Scales pixel deltas to metres: a 100-pixel drag is 1 m.
	/// </summary>
	private static float  s_MetersPerPixel = 0.01f;
	private static Camera m_Camera;
	private static float  s_MinDistance = 1.0f;
	private static float  s_MaxDistance = 4.0f;
	private static float  s_MaxHeight = 2.75f;
	private static float  s_MinHeight = 0.5f;
	private static float  s_LookAtMinHeight = 0.5f;
	private static float  s_LookAtMaxHeight = 2.1f;
	
	/// <summary>
	/// Consecutive frames with a mouse button held; it is still 0 on the frame a press begins, so
	/// DeltaTouch returns zero then instead of the distance the mouse moved while up.
	/// </summary>
	private static int    m_FramesDown = 0;
	
	
	// mouse only stuff
	private static Vector3 m_PrevMousePos = new Vector3(-1, -1, -1);
	
	private static GameObject m_TargetGameObject;
	
	public static Camera GetCamera()
	{
		return m_Camera;
	}
	
	public static void Initialise (Camera camera)
	{
		m_Camera = camera;
		UpdateDeltaTouch ();
	}
	
	private static int TouchCount ()
	{
		// mouse only for now
		int touchCount = 0;
		// Each held button counts once, so holding both gives 2, which the editor path treats as
		// zoom.
		if (Input.GetMouseButton(0)) touchCount++;
		if (Input.GetMouseButton(1)) touchCount++;
		return touchCount;
	}
	
	private static void UpdateMovement_Position()
	{
		// A 100-pixel drag to the right gives 1 m, halved to 0.5 m along the camera's local x
		// axis.
		Vector2 touch = DeltaTouch () * s_MetersPerPixel;
		Vector3 movement = new Vector3();
		movement.x = touch.x * 0.5f;
		movement.y = touch.y * 0.5f;
		movement.z = 0;
		movement = m_Camera.transform.rotation * movement;
		m_Camera.transform.position += movement;
	}
	
	private static void UpdateMovement_Distance()
	{
		// Only vertical drag is used, and y is zeroed after scaling so the zoom step stays
		// horizontal.
		Vector2 touch = DeltaTouch ();
		Vector3 target = TargetPosition();
		Vector3 cameraPos = m_Camera.transform.position;
		Vector3 toTarget = target - cameraPos;
		toTarget.Normalize();
		toTarget *= touch.y * s_MetersPerPixel;
		toTarget.y = 0;
		m_Camera.transform.position = cameraPos + toTarget;
	}
	
	private static void UpdateMovement()
	{
		// On a device input goes through the touch path; in the editor, one held mouse button pans
		// and two zoom.
		if (!Application.isEditor) UpdateMovement_iPhone ();
		else
		{
			int touch_count = TouchCount();
			if (touch_count > 0)
				if (touch_count == 1)
					UpdateMovement_Position();
				else
					UpdateMovement_Distance();
		}
	}
	
	private static void UpdateConstraints()
	{
		// Distances are measured in the horizontal plane. At 0.6 m the camera is pushed out by 0.4
		// m to 1 m; at 5 m it is pulled in by 1 m to 4 m.
		Vector3 target = TargetPosition();
		target.y = 0;
		Vector3 position = m_Camera.transform.position;
		position.y = 0;
		Vector3 dir = position - target;
		dir.y = 0;
		float dist = dir.magnitude;
		if (dist < s_MinDistance)
		{
			dir.Normalize();
			dir *= s_MinDistance - dist;
			m_Camera.transform.position += dir;
		}
		if (dist > s_MaxDistance)
		{
			dir.Normalize();
			dir.y = 0;
			dir *= dist - s_MaxDistance;
			m_Camera.transform.position -= dir;
		}
		
		// The negated comparisons also catch a NaN height, which is clamped to the minimum.
		if (!(m_Camera.transform.position.y >= s_MinHeight))
		{
			Vector3 clamped = m_Camera.transform.position;
			clamped.y = s_MinHeight;
			m_Camera.transform.position = clamped;
		}
		if (!(m_Camera.transform.position.y <= s_MaxHeight))
		{
			Vector3 clamped = m_Camera.transform.position;
			clamped.y = s_MaxHeight;
			m_Camera.transform.position = clamped;
		}
	}
	
	public static Vector3 ComputeLookAt()
	{
		Vector3 lookat = TargetPosition();
		// The camera looks at the target at its own height, clamped to 0.5–2.1, so the view stays
		// level; a camera at 2.75 looks at height 2.1.
		lookat.y = m_Camera.transform.position.y;
		if (!(lookat.y >= s_LookAtMinHeight)) lookat.y = s_LookAtMinHeight;
		if (!(lookat.y <= s_LookAtMaxHeight)) lookat.y = s_LookAtMaxHeight;
		return lookat;		
	}
	
	private static void UpdateLookAt()
	{
		m_Camera.transform.LookAt(ComputeLookAt());
	}
	
	static void UpdateDeltaTouch()
	{
		m_PrevMousePos = Input.mousePosition;

		if (Input.GetMouseButton(0) || Input.GetMouseButton(1))
			++m_FramesDown;
		else
			m_FramesDown = 0;
	}
	
	static Vector2 DeltaTouch()
	{
		Vector2 delta;
		if (m_FramesDown > 0)
		{
			delta.x = Input.mousePosition.x - m_PrevMousePos.x;
			delta.y = Input.mousePosition.y - m_PrevMousePos.y;
		}
		else
		{
			delta.x = 0;
			delta.y = 0;
		}
		
		return delta;
	}

	private static bool s_DoubleTouching = false;	
	private static Vector2 s_PrevTouch0;
	private static Vector2 s_PrevTouch1;
	
	private static void UpdateMovement_iPhone()
	{
		// Panning still uses the mouse-button count rather than Input.touchCount.
		if (1 == TouchCount()) UpdateMovement_Position();
		
		// Detects if there is double touches
		if (Input.touchCount == 2)
		{
			// The first frame of two-finger contact only records the positions, so changes are
			// measured from that point.
			if (s_DoubleTouching)
			{
				// Calculates the difference of two
				Vector2 newTouchesDist = (Input.touches[0].position - Input.touches[1].position);
				Vector2 prevTouchesDist = (s_PrevTouch0 - s_PrevTouch1);
				
				// Calculates the distance change
	           float distanceChange = newTouchesDist.magnitude - prevTouchesDist.magnitude;
				
				// Chanes the distance of the camera
				m_Camera.transform.position += m_Camera.transform.localRotation * (new Vector3(0, 0, distanceChange * s_MetersPerPixel));
				
				// calculate the angle between the last 2 touches,
				// and the new 2 touches
				// We figure this out by projecting each vector onto the
				// x-axis and seeing the angle between this line
				Vector3 newTouchesDist3d = new Vector3(newTouchesDist.x,newTouchesDist.y,0);
				newTouchesDist3d.Normalize();
				Vector3 prevTouchesDist3d = new Vector3(prevTouchesDist.x,prevTouchesDist.y,0);
				prevTouchesDist3d.Normalize();
				// The angle in degrees between the finger-to-finger vector and the x axis; Acos
				// limits it to 0–180.
				float newAngle = Mathf.Acos(Vector3.Dot (newTouchesDist3d,new Vector3(1,0,0))) * 57.29578f;
				float prevAngle = Mathf.Acos(Vector3.Dot (prevTouchesDist3d,new Vector3(1,0,0))) * 57.29578f;

				// rotate around the model
				Quaternion rot = Quaternion.AngleAxis((newAngle - prevAngle) * 1.8f, Vector3.up);
				// This rotates the camera position about the world vertical axis through the
				// origin; UpdateLookAt turns the camera back toward the target afterwards.
				Vector3 pos = rot * m_Camera.transform.position;
				m_Camera.transform.position = pos;
				
				// set new touch position
				StoreTouchPositions ();
			}
			else
			{
				// set up the touches
				s_DoubleTouching = true;
				StoreTouchPositions ();				
			}
		}
		else
		{
			// Any count other than two ends the gesture, so the next two-finger contact starts
			// from fresh positions.
			s_DoubleTouching = false;
		}	
	}
	
	private static void StoreTouchPositions ()
	{
		// Stores the 2 touches.. 
		// They are to be compared against the next time
		if (Input.touchCount == 2)
		{
			s_PrevTouch0 = Input.touches[0].position;
			s_PrevTouch1 = Input.touches[1].position;
		}	
	}
	
	public static void Update()
	{
		// When any touch ends, the snapshot is taken first, so DeltaTouch returns zero for this
		// frame.
		for (int i = 0; i < Input.touches.Length; ++i){
			if (Input.touches[i].phase == TouchPhase.Ended){
				UpdateDeltaTouch();
				break;
			}
		}

		if (!UITasks.HudButtonDown)
		{
			UpdateMovement();
			UpdateConstraints();
			UpdateLookAt();
		}

		// Must run after the movement code, which reads the previous frame's snapshot.
		UpdateDeltaTouch();
	}
	
	public static void SetTargetGameObject(GameObject o)
	{
		m_TargetGameObject = o;
	}
	
	public static Vector3 TargetPosition()
	{
		// With no target object set, the camera falls back to the game character's position.
		if (m_TargetGameObject == null)
			return GameController.GetCharacter().GetGameObject().transform.position;
		else
			return m_TargetGameObject.transform.position;
	}
}
