/*
 * Plays and stops sounds by finding a GameObject by name and using its AudioSource.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundFX
{
public static bool PlayAudioClip (string name)
{
return SoundFX.PlayAudioClip(name, false);
}

public static bool PlayAudioClip (string name, bool loop)
{
if (Build.GetDebugMenuEnabled()) {
UnityEngine.Debug.Log("Playing sound '" + name + "'");
}
AudioSource audioSource = SoundFX.FindAudioSource(name);
if (audioSource != null) {
audioSource.loop = loop;
// Success means only that the source was found; with sound disabled nothing plays, but true is
// still returned.
if (Build.GetSoundEnabled()) {
audioSource.Play();
}
return true;
} else {
UnityEngine.Debug.LogError("Failed playing sound " + name);
return false;
}
}

public static bool StopAudioClip (string name)
{
AudioSource audioSource = SoundFX.FindAudioSource(name);
if (audioSource != null) {
audioSource.Stop();
return true;
} else {
return false;
}
}

public static AudioSource FindAudioSource (string name)
{
UnityEngine.GameObject gameObject = GameObject.Find(name);
if (gameObject != null) {
// The legacy audio shortcut gives the attached AudioSource, or null when there is none.
return gameObject.audio;
} else {
return null;
}
}

public virtual void Main ()
{
}
}
