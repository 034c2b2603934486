/*
 * Maps one animation name to one fixed sound name, both trimmed of whitespace.
 */
using System;

[Serializable]
public class SimpleVOMapping : VOMapping
{
string m_SoundName;

public SimpleVOMapping (string AnimName, string SoundName)
{
this.m_AnimName = AnimName.Trim();
this.m_SoundName = SoundName.Trim();
}

public override string GetSoundName ()
{
return this.m_SoundName;
}
}
