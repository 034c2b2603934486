/*
 * Drives the loader scene. Each frame it either fades out and destroys the persistent music
 * object, when the next scene is the game or character generation on MVG builds, or counts ten
 * frames and then loads Loader.NextLevel.
 */
using System;
using UnityEngine;

[Serializable]
public class LoaderController : MonoBehaviour {
	private int updates;
	
	public static bool HasMusic() {
		GameObject musicplayer = GameObject.Find("MusicPlayer");
		return (musicplayer != null);
	}
	
	public static bool NeedToRemoveMusic() {
		return (HasMusic() && (Loader.NextLevel == Loader.SCENE_GAME || (Loader.NextLevel == Loader.SCENE_CHARACTERGENERATION && Build.IsMVG()) ));
	}
	
	public static void UpdateRemoveMusic() {
		GameObject musicplayer = GameObject.Find("MusicPlayer");
		if (musicplayer != null) {
			AudioSource audio = ((AudioSource)musicplayer.GetComponent(typeof(AudioSource)));
			if (audio != null) {
				// Volume drops by 0.05 per frame and is clamped at 0, so full volume 1 fades out
				// in about 20 frames; the ten-frame count only starts once the music object is
				// gone.
				audio.volume = Mathf.Max(audio.volume - 0.05f, 0);
				if (audio.volume == 0) {
					GameObject.Destroy(musicplayer);
					MusicPlayer.s_MusicPlayer = null;
				}
			}
		}
	}
	
	public static void RemoveMusicNow() {
		GameObject musicplayer = GameObject.Find("MusicPlayer");
		if (musicplayer != null) {
			AudioSource audio = ((AudioSource)musicplayer.GetComponent(typeof(AudioSource)));
			if (audio != null) {
				GameObject.Destroy(musicplayer);
				MusicPlayer.s_MusicPlayer = null;
			}
		}
	}

	public virtual void Update() {
		if (NeedToRemoveMusic()) {
			UpdateRemoveMusic();
		} else {
			updates = updates+1;
			if (updates == 10) {
				Application.LoadLevel(Loader.NextLevel);
			}
		}
	}
}
