using System;
using UnityEngine;

[Serializable]
public class RandomVOMapping : VOMapping
{
string m_SoundName;

int m_Quantity;

public RandomVOMapping (string AnimName, string SoundName)
{
this.m_AnimName = AnimName.Trim();
SoundName = SoundName.Trim();
// Drops the last character of the configured name, which must not be empty after trimming or
// Substring throws.
SoundName = SoundName.Substring(0, SoundName.Length - 1);
this.m_SoundName = SoundName;
int count = 0;
while (true) {
string name = this.m_SoundName;
// Indices below 10 are zero-padded to two digits: name00 to name09, then name10.
if (count < 10) {
name = name + "0";
}
name = name + count;
GameObject gameObject = this.FindGameObject(name);
// Counting stops at the first missing number, so numbering must start at 00 with no gaps.
if (gameObject == null) {
break;
}
count++;
}
this.m_Quantity = count;
if (this.m_Quantity == 0) {
UnityEngine.Debug.LogError("Didn't find any sounds matching " + SoundName + "? Review Config.txt and sound files.");
}
}

public override string GetSoundName ()
{
// The integer Range overload excludes the maximum, so index falls in 0 to m_Quantity-1. With a
// quantity of 0, index is always 0.
int index = UnityEngine.Random.Range(0, this.m_Quantity);
if (index >= 10) {
return this.m_SoundName + index;
}
return this.m_SoundName + "0" + index;
}
}
