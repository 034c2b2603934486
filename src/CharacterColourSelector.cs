/*
 * Lazily loads four colour tables (hair, skin, clothes and lower clothes) from numbered Config
 * keys and serves colours from them by type string. Each table is a list of groups, and each group
 * is a list of colours. Every public method calls CheckInitialised first, so the tables load on
 * first use. ReleaseMemory drops them, and the next call reloads them from Config. An unrecognised
 * type string gives a null table, which is logged and answered with zero or transparent black.
 */
using System;
using UnityEngine;

[Serializable]
public class CharacterColourSelector
{
static UnityScript.Lang.Array s_HairColour;

static UnityScript.Lang.Array s_SkinColour;

static UnityScript.Lang.Array s_ClothesColour;

static UnityScript.Lang.Array s_LowerClothesColour;

/// <summary>
/// Matching is exact and case-sensitive, so any other spelling of a type falls through to null.
/// </summary>
static UnityScript.Lang.Array GetArrayFromTypeString (string type)
{
if (type == "HairColour") {
return CharacterColourSelector.s_HairColour;
} else if (type == "SkinColour") {
return CharacterColourSelector.s_SkinColour;
} else if (type == "ClothesColour") {
return CharacterColourSelector.s_ClothesColour;
} else if (type == "LowerClothesColour") {
return CharacterColourSelector.s_LowerClothesColour;
}
return null;
}

public static UnityEngine.Color GenerateRandomColour (string type, int idx)
{
CharacterColourSelector.CheckInitialised();
UnityScript.Lang.Array groups = CharacterColourSelector.GetArrayFromTypeString(type);
if (groups == null) {
UnityEngine.Debug.Log("Unable to retrieve colour array");
return new UnityEngine.Color(0, 0, 0, 0);
}
// An index that is out of range picks a random group instead, any group alike.
if (idx > groups.length - 1) {
idx = UnityEngine.Random.Range(0, groups.length);
}
UnityScript.Lang.Array group = (UnityScript.Lang.Array)groups[idx];
// Any colour of the group, the last one too; a group of one always gives index 0.
int colourIndex = UnityEngine.Random.Range(0, group.length);
return (UnityEngine.Color)group[colourIndex];
}

/// <summary>
/// Sums the sizes of all groups, so groups of 3 and 2 give 5; that total bounds the flat indices
/// GetColourByIndex can resolve.
/// </summary>
public static int CountColours (string type)
{
CharacterColourSelector.CheckInitialised();
UnityScript.Lang.Array groups = CharacterColourSelector.GetArrayFromTypeString(type);
if (groups == null) {
UnityEngine.Debug.Log("Unable to retrieve colour array");
return 0;
}
int total = 0;
for (int i = 0; i < groups.length; i++) {
UnityScript.Lang.Array group = (UnityScript.Lang.Array)groups[i];
total += group.length;
}
return total;
}

/// <summary>
/// The index is flat across groups. With groups of 3 and 2, index 4 is the second colour of group 1.
/// </summary>
public static UnityEngine.Color GetColourByIndex (string type, int index)
{
CharacterColourSelector.CheckInitialised();
UnityScript.Lang.Array groups = CharacterColourSelector.GetArrayFromTypeString(type);
if (groups == null) {
UnityEngine.Debug.Log("Unable to retrieve colour array");
return new UnityEngine.Color(0, 0, 0, 0);
}
int flatIndex = 0;
for (int i = 0; i < groups.length; i++) {
UnityScript.Lang.Array group = (UnityScript.Lang.Array)groups[i];
for (int j = 0; j < group.length; j++) {
if (flatIndex == index) {
return (UnityEngine.Color)group[j];
}
flatIndex++;
}
}
// An index at or past the total, or a negative one, never matches the counter and reaches this
// transparent black.
return new UnityEngine.Color(0, 0, 0, 0);
}

/// <summary>
/// Reads keys shaped name_group_colour, such as HairColor_0_0, HairColor_0_1, then HairColor_1_0.
/// Groups stop at the first group with no _0 entry, and colours stop at the first missing index, so
/// a gap hides every entry after it.
/// </summary>
static UnityScript.Lang.Array InitColorArrayFromConfigVariables (string VariableName)
{
UnityScript.Lang.Array groups = new UnityScript.Lang.Array();
int groupIndex = 0;
while (true) {
string value = Config.GetString(VariableName + "_" + groupIndex + "_0");
if (value == null || value.Length == 0) {
break;
}
groups.Add(new UnityScript.Lang.Array());
UnityScript.Lang.Array group = (UnityScript.Lang.Array)groups[groups.length - 1];
int colourIndex = 0;
while (true) {
value = Config.GetString(VariableName + "_" + groupIndex + "_" + colourIndex);
if (value == null || value.Length == 0) {
break;
}
Vector3 vec = StringUtils.ParseVec3(value);
// Config components use a 0 to 255 scale: a parsed (255, 128, 0) becomes (1, about 0.502, 0), with
// alpha 1 from the three-argument constructor.
UnityEngine.Color color = new UnityEngine.Color(vec.x / 255, vec.y / 255, vec.z / 255);
group.Add(color);
colourIndex++;
}
groupIndex++;
}
return groups;
}

static void CheckInitialised ()
{
// Only hair is tested, but all four tables are assigned together here and cleared together by
// ReleaseMemory.
if (CharacterColourSelector.s_HairColour == null) {
CharacterColourSelector.s_HairColour = CharacterColourSelector.InitColorArrayFromConfigVariables("HairColor");
CharacterColourSelector.s_ClothesColour = CharacterColourSelector.InitColorArrayFromConfigVariables("ClothesColor");
CharacterColourSelector.s_LowerClothesColour = CharacterColourSelector.InitColorArrayFromConfigVariables("LowerClothesColor");
CharacterColourSelector.s_SkinColour = CharacterColourSelector.InitColorArrayFromConfigVariables("SkinColor");
}
}

public static void ReleaseMemory ()
{
CharacterColourSelector.s_HairColour = null;
CharacterColourSelector.s_ClothesColour = null;
CharacterColourSelector.s_LowerClothesColour = null;
CharacterColourSelector.s_SkinColour = null;
}

public virtual void Main ()
{
}
}
