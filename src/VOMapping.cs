/*
 * Base for animation-to-voice mappings: it holds the animation name and looks up sound objects
 * under an "audio_" prefix. PlayVO plays whatever name a subclass returns; the base returns an
 * empty name.
 */
using System;
using UnityEngine;

[Serializable]
public class VOMapping
{
protected string m_AnimName;

public virtual string AnimName ()
{
return this.m_AnimName;
}

public virtual UnityEngine.GameObject FindGameObject (string SoundName)
{
string str = "audio_" + SoundName;
return GameObject.Find(str);
}

public virtual void PlayVO ()
{
string soundName = this.GetSoundName();
SoundFX.PlayAudioClip("audio_" + soundName);
}

public virtual string GetSoundName ()
{
return string.Empty;
}
}
