/*
 * Keeps one music player across scenes: the first instance persists, plays unless other music is
 * playing or sound is off, and registers in s_MusicPlayer when an audio source is found, while
 * later instances destroy their component.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicPlayer : MonoBehaviour {
	public bool MVG_Only;
	
	public static MusicPlayer s_MusicPlayer;
	
	public virtual void Awake() {
		if (!MVG_Only || Build.IsMVG()) {
			if (s_MusicPlayer != null) {
				UnityEngine.Object.Destroy(this);
			} else {
				UnityEngine.Object.DontDestroyOnLoad(this);
				AudioSource audio = SoundFX.FindAudioSource("MusicPlayer");
				if (audio != null) {
					if (!OBJCPlugin.IsMusicPlaying() && Build.GetSoundEnabled()) {
						audio.Play();
					}
					s_MusicPlayer = this;
				}
			}
		}
	}
	
	public virtual void Update() {
	}
}
