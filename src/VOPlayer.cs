/*
 * Builds voice mappings from Config keys vomap_0, vomap_1 and so on, stopping at the first missing
 * or empty key. Each animation callback then plays the mapping whose animation name matches.
 */
using System;
using UnityEngine;

[Serializable]
public class VOPlayer
{
public static UnityScript.Lang.Array m_VOMappings = new UnityScript.Lang.Array();

public static void AnimPlayedCallback (string AnimName)
{
// With duplicate animation names, only the first mapping found plays.
for (int i = 0; i < VOPlayer.m_VOMappings.length; i++) {
VOMapping mapping = (VOMapping)VOPlayer.m_VOMappings[i];
if (mapping.AnimName() == AnimName) {
mapping.PlayVO();
return;
}
}
UnityEngine.Debug.Log("Voice over mapping for anim " + AnimName + " was not found in Config.txt");
}

public static void Initialise ()
{
// Replacing the list means a second Initialise doesn't duplicate mappings.
VOPlayer.m_VOMappings = new UnityScript.Lang.Array();
int index = 0;
while (true) {
string key = "vomap_" + index;
string def = Config.GetString(key);
if (def != null && def.Length > 0) {
VOPlayer.InitialiseDef(def);
} else {
break;
}
index++;
}
}

/// <summary>
/// def is "anim, sound"; a sound ending in * is a numbered set, whose * RandomVOMapping drops.
/// </summary>
public static void InitialiseDef (string def)
{
// Only the first two parts are used; a def with no comma has no parts[1], so this throws
// IndexOutOfRangeException.
string[] parts = def.Split(',');
if (parts[1].Trim().EndsWith('*')) {
VOPlayer.m_VOMappings.Add(new RandomVOMapping(parts[0], parts[1]));
} else {
VOPlayer.m_VOMappings.Add(new SimpleVOMapping(parts[0], parts[1]));
}
}

public virtual void Main ()
{
}
}
