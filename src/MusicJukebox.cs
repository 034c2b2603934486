using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class MusicJukebox
{
	/// <summary>
	/// Songs are AudioSources on scene objects named music_0, music_1 and so on; played songs are
	/// removed until the list is refilled.
	/// </summary>
	private static Array	s_AllSongs		= new Array();
	private static AudioSource	s_CurrentSong	= null;
	private static bool 		s_RepeatCurrentSong	= true;	
	public static bool GetRepeatCurrentSong() 				{ return s_RepeatCurrentSong; }
	public static void SetRepeatCurrentSong( bool b ) 		{ s_RepeatCurrentSong = b; }
	
	private static bool s_Paused 				= false;
	private static bool s_NextSongRequested		= false;
	
	public static void SetActive( bool b )
	{
		// Stored inverted, so an unset key reading 0 means active.
		Config.SetInt( "musicjukeboxinactive", b ? 0 : 1 );
	}
	
	public static bool GetActive()
	{
		return Config.GetInt( "musicjukeboxinactive" ) == 0;
	}

	public static void RequestNextSong()
	{
		s_NextSongRequested = true;
	}

	/// <summary>
	/// Populate the jukebox with the available songs, by querying 
	/// the objects currently named in the scene...
	/// </summary>
	
	public static void Populate()
	{
		s_AllSongs = new Array();
		
		int i = 0;
		// Stops at the first missing number, so a gap in the names hides every later song.
		while( true )
		{
			GameObject g = GameObject.Find("music_" + i );
			if( g == null )
			{
				break;
			}
			AudioSource a = g.audio;
			if( a != null )
			{
				s_AllSongs.Add( a );
				
			}
			++i;
		}
	}
	
	public static void StopAllSongs()
	{
		int i = 0;
		while( true )
		{
			GameObject g = GameObject.Find("music_" + i );
			if( g == null )
			{
				break;
			}
			AudioSource a = g.audio;
			if( a != null )
			{
				a.Stop();
			}
			++i;
		}
	}
	
	/// <summary>
	/// Initialise the music jukebox. A pause left by a page the last scene closed (the love page's
	/// Let her go, game over) is dropped, so the new scene's songs play.
	/// </summary>
	public static void Initialise()
	{
		s_Paused = false;
		Populate();
	}
	
	/// <summary>
	/// Starts a song.
	/// </summary>
	public static void StartNextSong()
	{
		// Once every song has played the list is empty, so it is refilled from the scene.
		if( s_AllSongs.length == 0 )
		{
			Populate();
		}
		
		if( s_AllSongs.length != 0 )
		{
			int songIndex;
			// Store the first song as the default menu song
			// (all other songs are randomly selected)
			if( HasPlayedInitialMusic() || s_AllSongs.length <= GirlAttributes.GetDialogueTypeIndex() )
			{
				// Any song left in the list; with one song it yields 0.
				songIndex = UnityEngine.Random.Range( 0, s_AllSongs.length );
			}
			else 
			{
				songIndex = GirlAttributes.GetDialogueTypeIndex();
				if (Environment.IsHauntedHouse)
					songIndex = 9;
			}

			SetPlayedInitialMusic();
			
			AudioSource song = s_AllSongs[ songIndex ] as AudioSource;
			if( song != null )
			{
				// Remove from the playlist, so that it's not played 
				// again:
				s_AllSongs.RemoveAt( songIndex );
				
				s_CurrentSong = song;
				// Stops every music object before the chosen one plays, so only one song sounds.
				StopAllSongs();
				if( !OBJCPlugin.IsMusicPlaying() && Build.GetSoundEnabled() )
				{
					s_CurrentSong.Play();
				} 
				else
				{
					// When other music is playing or sound is off, the jukebox turns itself
					// inactive and this is stored in Config.
					SetActive( false );
				}
			}
		}
	}
	
	/// <summary>
	/// Akin to the Unity.Update function.
	/// Plays out the songs as required.
	/// </summary>
	public static void Update()
	{
		if( !IsPaused() )
		{
			
			// When inactive, the song is stopped each frame; it is kept only if repeating, so it
			// resumes on reactivation.
			if( GetActive() )
			{
				if( s_CurrentSong != null )
				{			
					if( s_CurrentSong.isPlaying == false )
					{
						if( s_Paused == false )
						{
							// song ended, are we repeating the current tune, or do we want another?
							if( GetRepeatCurrentSong() )
							{
								s_CurrentSong.Play();
							}
							else
							{
								StartNextSong();
							}
						}
					}
				}
				else
				{
					StartNextSong();
				}
			}
			else
			{
				if( s_CurrentSong != null )
				{
					s_CurrentSong.Stop();
					
					// We are no longer repeating, so make sure we pick a new next time:
					if( GetRepeatCurrentSong() == false )
					{
						s_CurrentSong = null;
					}
				}
			}
			
			// A requested skip runs even while inactive and is cleared after the attempt.
			if( s_NextSongRequested == true )
			{
				StartNextSong();
				s_NextSongRequested = false;
			}
		
		}
	}
		
	/// <summary>
	/// Shutdown.
	/// </summary>
	public static void Shutdown()
	{
		if( s_CurrentSong != null )
		{
			s_CurrentSong.Stop();
		}
	}
	
	public static void SetPaused( bool b )
	{
		// Only a change of state acts, so repeated pause or resume calls do nothing extra.
		if( b == true && s_Paused == false )
		{
			if( s_CurrentSong != null )
			{
				s_CurrentSong.Pause();
			}
		}
		else if( b == false && s_Paused == true )
		{
			if( s_CurrentSong != null )
			{
				s_CurrentSong.Play();
			}
		}
		
		s_Paused = b;
	}
	
	public static bool IsPaused()
	{
		return s_Paused;
	}


	public static bool HasPlayedInitialMusic()
	{
		// Kept in PlayerPrefs, so the first-song choice holds across sessions until cleared.
		return PlayerPrefs.GetInt("playercharactersmusic") == 1;
	}
	
	public static void SetPlayedInitialMusic()
	{
		PlayerPrefs.SetInt("playercharactersmusic", 1);
	}
	
	public static void ClearPlayedInitialMusic()
	{
		PlayerPrefs.SetInt("playercharactersmusic", 0);
	}
	
	
	
	// For the compiler
	public virtual void Main(){}
}
