/*
 * Static flags and values shared between game logic and the UI pages, for example TalkBubble and
 * the plead choice. Reset returns them to defaults: false, null, or -1 for the int fields.
 */
using System;

[Serializable]
public class UITasks
{
public static bool ShowGirlSelect;

public static bool SelectEmote;

public static int SelectedEmote;

public static string TalkBubble;

public static string TextToAccept;

public static bool ShowGirlInfo;

public static bool GetFullVersion;

public static bool Plead;

public static int PleadNextGameMode;

public static int DoGetFullVersion;

public static bool HudButtonDown;

public static bool ActivitiesMenu;

public static ActivityDef SelectedActivity;

public static bool SpeakSelected;

public static bool LevelUpEnded;

public static bool AwardAchievementEnded;

public static void Reset ()
{
ShowGirlSelect = false;
SelectEmote = false;
SelectedEmote = -1;
TalkBubble = null;
TextToAccept = null;
ShowGirlInfo = false;
GetFullVersion = false;
Plead = false;
// -1 is the value the plead page writes and restores when no choice has been made.
PleadNextGameMode = -1;
DoGetFullVersion = -1;
HudButtonDown = false;
ActivitiesMenu = false;
SelectedActivity = null;
SpeakSelected = false;
LevelUpEnded = false;
AwardAchievementEnded = false;
}

public virtual void Main ()
{
}
}
