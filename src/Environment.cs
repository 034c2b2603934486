/*
 * Chooses one room prefab from Config by the character's dialogue type, loads it into the scene
 * and scales it up; Shutdown destroys it. The choice goes by priority: a pending haunted request,
 * then the cheat, then the mask bits in the order tested, then the average room.
 */
using System;

[Serializable]
public class Environment
{
public static bool UseHauntedHouse;

public static bool IsHauntedHouse;

static UnityEngine.GameObject m_Environment;

/// <summary>
/// Returns false when the resource can't be loaded or instantiated; any exception is turned into a
/// null result.
/// </summary>
static bool LoadEnvironment (string FileName)
{
try {
m_Environment = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(FileName));
} catch (System.Exception ) {
m_Environment = null;
}
if (m_Environment != null) {
return true;
} else {
UnityEngine.Debug.LogError("Error loading environment " + FileName);
return false;
}
}

static bool LoadEnvironmentByDialogType ()
{
int typeMask = GirlAttributes.GetDialogueTypeMask();
string FileName = null;
IsHauntedHouse = false;
if (UseHauntedHouse) {
FileName = Config.GetString("room_haunted");
IsHauntedHouse = true;
// The haunted request is used only once: clearing it sends the next load back to the normal
// choice.
UseHauntedHouse = false;
} else if (Cheats.IsCheatEnabled("MyLilSecret")) {
FileName = Config.GetString("room_average");
} else if ((typeMask & DialogueType.Mask_Alpha) != 0) {
FileName = Config.GetString("room_alpha");
} else if ((typeMask & DialogueType.Mask_Diva) != 0) {
FileName = Config.GetString("room_diva");
} else if ((typeMask & DialogueType.Mask_Ghetto) != 0) {
FileName = Config.GetString("room_ghetto");
} else if ((typeMask & DialogueType.Mask_Hippie) != 0) {
FileName = Config.GetString("room_hippie");
} else if ((typeMask & DialogueType.Mask_PrudeGeek) != 0) {
FileName = Config.GetString("room_prude");
} else {
FileName = Config.GetString("room_average");
}
if (Build.GetEnvironmentsEnabled()) {
if (LoadEnvironment(FileName)) {
return true;
} else {
UnityEngine.Debug.LogWarning("Attempting to load default environment file.");
// A failed room falls back to the average room once; if that fails too, false is returned.
return LoadEnvironment(Config.GetString("room_average"));
}
} else {
return true;
}
}

public static void Initialise ()
{
// With environments disabled nothing was loaded, so there is no room to scale.
if (LoadEnvironmentByDialogType() && m_Environment != null) {
m_Environment.transform.localScale = new UnityEngine.Vector3(10, 10, 10);
}
}

public static void Update ()
{
}

public static void Shutdown ()
{
if (m_Environment != null) {
UnityEngine.Object.Destroy(m_Environment);
}
}

public virtual void Main ()
{
}
}
