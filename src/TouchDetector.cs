/*
 * While interaction is allowed, watches the held mouse button each frame. A swipe from the press
 * point across a body part that is long and fast enough sets the hit part and its direction. Any
 * held press over a part sets the touched part. State resets whenever interaction resumes.
 */
using System;
using UnityEngine;

[Serializable]
public class TouchDetector
{
static UnityEngine.Vector3 m_InitialPosition = new UnityEngine.Vector3(0, 0, 0);

static float m_DownTime;

static bool m_Active;

static bool m_WasDown;

public static void DoUpdate ()
{
if (MotorTasks.AllowInteraction) {
if (!m_Active) {
Initialise();
m_Active = true;
}
UpdateActive();
} else {
m_Active = false;
}
}

public static void Initialise ()
{
m_DownTime = 0;
m_WasDown = false;
m_InitialPosition = new UnityEngine.Vector3(0, 0, 0);
}

public static void UpdateActive ()
{
Vector3 start;
Vector3 end;
int swipedPart;
float distance;
float speed;
if (Input.GetMouseButton(0)) {
if (!m_WasDown) {
m_InitialPosition = Input.mousePosition;
m_WasDown = true;
m_DownTime = 0;
}
start = m_InitialPosition;
end = Input.mousePosition;
swipedPart = GameController.GetCharacter().DoCharacterAlignedLineCollision(start, end);
// The first frame of a press has a time of zero, so it is skipped, which also keeps the speed
// division from dividing by zero.
if (swipedPart != -1 && m_DownTime > 0) {
// Distance is in tenths of screen width: a drag of half the width gives 5, and over 0.4 s gives a
// speed of 12.5, which passes both limits.
distance = (start - end).magnitude / Screen.width * 10;
speed = distance / m_DownTime;
if (distance > 4 && speed > 10) {
MotorTasks.HitBodyPart = swipedPart;
MotorTasks.HitBodyPartDirection = start.x >= end.x ? 0 : 1;
// Pushing the time past 1 ends the gesture below, so one swipe is reported once and a new gesture
// starts from the current point.
m_DownTime = m_DownTime + 1;
}
}
m_DownTime = m_DownTime + Time.deltaTime;
if (m_DownTime > 1) {
m_DownTime = 0;
m_WasDown = false;
}
} else {
m_WasDown = false;
}
int touchedPart;
if (Input.GetMouseButton(0)) {
touchedPart = GameController.GetCharacter().DoRaycast(Input.mousePosition);
if (touchedPart != -1) {
MotorTasks.TouchBodyPart = touchedPart;
}
}
}

public virtual void Main ()
{
}
}
