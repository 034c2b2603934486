using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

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
int num = 0;
while (true) {
string text = this.m_SoundName;
// Indices below 10 are zero-padded to two digits: name03 is checked, then name10.
if (num < 10) {
text = RuntimeServices.op_Addition(text, "0");
}
text = RuntimeServices.op_Addition(text, (object)num);
GameObject gameObject = this.FindGameObject(text);
// Counting stops at the first missing number, so numbering must start at 00 with no gaps.
if (gameObject == null) {
break;
}
num++;
}
this.m_Quantity = num;
if (this.m_Quantity == 0) {
UnityEngine.Debug.LogError(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Didn't find any sounds matching ", SoundName), "? Review Config.txt and sound files."));
}
}

public override string GetSoundName ()
{
// The integer Range overload excludes the maximum, so x falls in 0 to m_Quantity-1. With a
// quantity of 0, x is always 0.
int x = (int)Mathf.Floor(UnityEngine.Random.Range(0, this.m_Quantity));
if (x >= 10) {
return RuntimeServices.op_Addition(this.m_SoundName, (object)x);
}
return RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.m_SoundName, "0"), (object)x);
}
}
