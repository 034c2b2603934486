/*
 * Shows the bubble, writes the processed UITasks.TalkBubble text into control 1 and keeps the raw
 * text for comparison.
 */
using System;
using UnityEngine;

[Serializable]
public class UIPageMode_TalkBubble_Active : UIPageMode
{
string m_Text;

public override void Begin (int PreviousMode)
{
GetUIPage().SetControlsVisible(true);
UIControl_Text bubbleText = (UIControl_Text)GetUIPage().GetControl(1);
if (bubbleText != null) {
m_Text = UITasks.TalkBubble;
string processedText = StringProcessor.ProcessString(UITasks.TalkBubble);
bubbleText.SetText(processedText);
} else {
UnityEngine.Debug.LogError("Couldn't find bubble text control");
}
}

public override void Update ()
{
// Changed text also leaves this mode; the inactive mode then reactivates it, so Begin shows the
// new text.
if (UITasks.ShowGirlInfo || UITasks.TalkBubble == null || UITasks.TalkBubble.Length == 0 || UITasks.TalkBubble != m_Text) {
SetLogicMode(LogicModeID.Inactive);
}
}
}
