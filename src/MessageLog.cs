/*
 * Keeps a short, newest-first list of distinct messages and shows it for six seconds after the
 * last new one arrives. AddMessage rebuilds the list and resets timer. DoGUI counts timer down
 * each frame and drops the list once the timer runs out.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MessageLog {

public static int maxMessages = 4;
public static Array messages;
private static Array Messages() {
	if (messages == null) messages = new Array();
	return messages;
}

public static void Clear() {
	messages = null;
}
/// <summary>
/// A string already in the list is ignored and does not reset the timer.
/// </summary>
public static void AddMessage(string message) {
	var m = Messages();
	for (var i = 0; i < m.length; i++) {
		var s = (string)m[i];
		if (s == message) return;
	}
	var newMessages = new Array();
	newMessages.Add(message);
	for (var i = 0; newMessages.length < maxMessages && i < messages.length; i++) {
		newMessages.Add(messages[i]);
	}
	messages = newMessages;
	timer = 6.0f;
}
public static float timer;
public static void DoGUI() {
	var alpha = 1;
	if (timer <= 0 || messages == null) {
		messages = null;
		return;
	}
	else {
		timer -= Time.deltaTime;
	}

	var s = string.Empty;
	// Pads with blank lines up to maxMessages rows, so a single message sits on the fourth row of
	// the label.
	for (var i = messages.length; i < maxMessages; i++) {
		s += "\n";
	}
	for (var i = 0; i < messages.length; i++) {
		s += messages[i] + "\n";
	}
	MYGUI.Label(new RelRect(150, 350, 320, 120).GetRect(), s, Color.yellow, alpha);
}

public virtual void Main() {
}

} // MessageLog
