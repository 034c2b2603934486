/*
 * Runs the main menu. Awake creates the menu buttons, the title image and a review-prompt popup,
 * adding some only for certain builds, and Update routes clicks each frame to scene loads,
 * purchases or web links. The main controls and the popup are shown alternately through
 * SetRecommendActive, with m_RecommendActive remembering which set is current. While the initial
 * offer screen is active both sets are hidden, and the remembered state is reapplied afterwards.
 * The More Apps button and its pressed flag are static so other code can query them through the
 * static getters, which need Awake to have run.
 */
using System;
using UnityEngine;

[Serializable]
public class MainScreenController : MonoBehaviour {
	private UIControl_TextureRegion m_TitleScreen;
	private UIControl_Button m_ButtonResume;
	private UIControl_Button m_ButtonMatchMaking;
	private UIControl_Button m_ButtonHelp;
	private UIControl_Button m_ButtonStats;
	private UIControl_Button m_ButtonUnlockFullGame;
	private UIControl_Button m_ButtonAchievements;
	/// <summary>
	/// Static so the static getters can reach it; it holds the control from the most recent Awake.
	/// </summary>
	private static UIControl_Button m_ButtonMoreApps;
	private UIControl_Button m_ButtonDebug;
	private UIControl_Button m_ButtonQuit;
	private UIControl_Button m_ButtonTellAFriend;
	private UIControl_Button m_ButtonGetSong;
	private UIControl_Button m_ButtonRecommend;
	private UIControl_Button m_ButtonRecommendLater;
	private UIControl_TextureRegion m_RecommendBackground;
	private UIControl_Text m_RecommendText;
	private UIControl_Button m_LiteButton;
	private bool m_RecommendActive = false;
	
	/// <summary>
	/// True only for a frame in which More Apps was clicked; Update resets it otherwise.
	/// </summary>
	private static bool m_MoreAppsButtonPressed = false;
	
	/// <summary>
	/// Setting RecommendedGame to 1 stops CheckRecommend from counting visits or prompting again.
	/// </summary>
	public virtual void DoRecommend() {
		PlayerPrefs.SetInt("RecommendedGame", 1);
		string url = Config.GetString("url_recommend");
		Application.OpenURL(url);
		SetRecommendActive(false);
	}
	
	public virtual void CheckRecommend() {
		// Skipped once the player has taken the review link, and on Android.
		if (PlayerPrefs.GetInt("RecommendedGame") != 1 && !Build.IsAndroidBuild()) {
			string timesvisited = "VAR_TimesVisitedMainMenu";
			int timesvisited_num = PlayerPrefs.GetInt(timesvisited);
			timesvisited_num = timesvisited_num + 1;
			PlayerPrefs.SetInt(timesvisited, timesvisited_num);
			// The visit count is saved before the check, so the prompt appears on the 11th, 22nd,
			// 33rd visit and so on.
			if (timesvisited_num%11 == 0) {
				SetRecommendActive(true);
			}
		}
	}
	
	/// <summary>
	/// Covers every main control created in Awake, including ones this build did not add to
	/// UISystem.
	/// </summary>
	public virtual void SetMainControlsVisible(bool b) {
		m_ButtonResume.SetVisible(b);
		m_ButtonMatchMaking.SetVisible(b);
		m_ButtonHelp.SetVisible(b);
		m_ButtonStats.SetVisible(b);
		m_ButtonUnlockFullGame.SetVisible(b);
		m_LiteButton.SetVisible(b);
		m_TitleScreen.SetVisible(b);
		m_ButtonAchievements.SetVisible(b);
		m_ButtonMoreApps.SetVisible(b);
		m_ButtonQuit.SetVisible(b);
		m_ButtonDebug.SetVisible(b);
		m_ButtonTellAFriend.SetVisible(b);
		m_ButtonGetSong.SetVisible(b);
	}
	
	public virtual void SetMainControlsEnabled(bool b) {
		m_ButtonResume.SetEnabled(b);
		m_ButtonMatchMaking.SetEnabled(b);
		m_ButtonHelp.SetEnabled(b);
		m_ButtonStats.SetEnabled(b);
		m_ButtonUnlockFullGame.SetEnabled(b);
		m_LiteButton.SetEnabled(b);
		m_TitleScreen.SetEnabled(b);
		m_ButtonAchievements.SetEnabled(b);
		m_ButtonMoreApps.SetEnabled(b);
		m_ButtonQuit.SetEnabled(b);
		m_ButtonDebug.SetEnabled(b);
		m_ButtonTellAFriend.SetEnabled(b);
		m_ButtonGetSong.SetEnabled(b);
	}
	
	public virtual void SetRecommendControlsVisible(bool b) {
		m_RecommendText.SetVisible(b);
		m_RecommendBackground.SetVisible(b);
		m_ButtonRecommend.SetVisible(b);
		m_ButtonRecommendLater.SetVisible(b);
	}
	
	public virtual void SetRecommendControlsEnabled(bool b) {
		m_RecommendText.SetEnabled(b);
		m_RecommendBackground.SetEnabled(b);
		m_ButtonRecommend.SetEnabled(b);
		m_ButtonRecommendLater.SetEnabled(b);
	}
	
	public virtual void SetRecommendActive(bool b) {
		m_RecommendActive = b;
		if (b) {
			SetMainControlsVisible(false);
			SetRecommendControlsVisible(true);
		} else {
			SetMainControlsVisible(true);
			SetRecommendControlsVisible(false);
		}
	}
	
	public virtual void CheckInvalidate() {
		int iCurrent = PlayerPrefs.GetInt("CurrentGameVersion");
		// A stored version below the configured game_version clears the saved name and records the
		// new version. With no stored value GetInt returns 0, so a first run with game_version
		// above 0 also clears it.
		if (iCurrent < Config.GetInt("game_version")) {
			GirlAttributes.SetString("Name", String.Empty);
			PlayerPrefs.SetInt("CurrentGameVersion", Config.GetInt("game_version"));
		}
	}
	
	public virtual void TellAFriend() {
		string url = Config.GetString("url_tell_a_friend");
		Application.OpenURL(url);
		Stats.AddTellSomeone();
	}
	
	public virtual void GetSong() {
		string url = Config.GetString("url_get_song");
		Application.OpenURL(url);
	}
	
	public virtual void Awake() {
		InAppPurchaseManager.Update();
		Build.InitialiseBuild();
		UISystem.Initialise();
		CheckInvalidate();
		m_ButtonResume = ((UIControl_Button)UIControlFactory.Instance().CreateControl("Title_Screen_Resume"));
		m_ButtonMatchMaking = ((UIControl_Button)UIControlFactory.Instance().CreateControl("Title_Screen_MatchMaking"));
		m_ButtonHelp = ((UIControl_Button)UIControlFactory.Instance().CreateControl("Title_Screen_Help"));
		m_ButtonStats = ((UIControl_Button)UIControlFactory.Instance().CreateControl("Title_Screen_Stats"));
		m_ButtonUnlockFullGame = ((UIControl_Button)UIControlFactory.Instance().CreateControl("Title_Screen_UnlockFullGame"));
		m_ButtonAchievements = ((UIControl_Button)UIControlFactory.Instance().CreateControl("Title_Screen_Achievements"));
		m_ButtonMoreApps = ((UIControl_Button)UIControlFactory.Instance().CreateControl("Title_Screen_MoreApps"));
		m_RecommendText = ((UIControl_Text)UIControlFactory.Instance().CreateControl("Title_Screen_Recommend_Text"));
		m_ButtonDebug = ((UIControl_Button)UIControlFactory.Instance().CreateControl("Debug_Options"));
		m_ButtonQuit = ((UIControl_Button)UIControlFactory.Instance().CreateControl("Title_Screen_Quit"));
		m_ButtonTellAFriend = ((UIControl_Button)UIControlFactory.Instance().CreateControl("Title_TellAFriend"));
		m_ButtonGetSong = ((UIControl_Button)UIControlFactory.Instance().CreateControl("Title_GetSong"));
		
		m_RecommendBackground = ((UIControl_TextureRegion)UIControlFactory.Instance().CreateControl("Stats_Background"));
		m_ButtonRecommend = ((UIControl_Button)UIControlFactory.Instance().CreateControl("Title_Screen_Recommend"));
		m_ButtonRecommendLater = ((UIControl_Button)UIControlFactory.Instance().CreateControl("Title_Screen_Recommend_Later"));
		
		m_LiteButton = ((UIControl_Button)UIControlFactory.Instance().CreateControl("Title_Screen_Lite_Button"));
		
		m_TitleScreen = ((UIControl_TextureRegion)UIControlFactory.Instance().CreateControl("Title_Screen"));
		
		UISystem.AddControl(m_ButtonResume);
		// Resume stays registered but disabled when there is no game to resume.
		if (!GirlAttributes.CanResumeGame()) {
			m_ButtonResume.SetEnabled(false);
		}
		UISystem.AddControl(m_ButtonMatchMaking);
		UISystem.AddControl(m_ButtonHelp);
		UISystem.AddControl(m_ButtonAchievements);
		// Build checks decide which buttons are registered; the rest are still created, so later
		// calls on them do not meet null fields.
		if (!Build.IsAndroidBuild()) {
			UISystem.AddControl(m_ButtonMoreApps);
		}
		if (Build.GetDebugMenuEnabled()) {
			UISystem.AddControl(m_ButtonDebug);
		}
		
		if (!Build.IsAndroidBuild()) {
			UISystem.AddControl(m_ButtonTellAFriend);
		}
		if (Build.IsMVB()) {
			UISystem.AddControl(m_ButtonGetSong);
		}
		
		if (Build.IsMacBuild()) {
			UISystem.AddControl(m_ButtonQuit);
		}
		
		UISystem.AddControl(m_RecommendBackground);
		UISystem.AddControl(m_ButtonRecommend);
		UISystem.AddControl(m_ButtonRecommendLater);
		UISystem.AddControl(m_RecommendText);
		UISystem.AddControl(m_TitleScreen);
		// The text names the girlfriend or the boyfriend game depending on Build.IsMVG.
		m_RecommendText.SetText(
			"Did you have fun with your\n" +
			(Build.IsMVG() ? "Virtual Girlfriend?\n\n" : "Virtual Boyfriend?\n\n") +
			"If you found this game cool,\n" +
			"please leave a positive review \n" +
			"on the App Store to encourage\n" +
			"other users to download it and\n" +
			"to help us keep bringing you\n" +
			"cool updates!\n");
		// Starts with the main controls showing; CheckRecommend may switch to the popup right
		// after.
		SetRecommendActive(false);
		CheckRecommend();
		MusicJukebox.ClearPlayedInitialMusic();
		AdManager.InitAdvert("Interstitial");
	}

	public virtual void Update() {
		InAppPurchaseManager.Update();
		MotorTasks.UseLingerie = false;
		// Resume resets task state and marks a return before loading the game; all other menu
		// handling is skipped that frame.
		if (m_ButtonResume.Clicked()) {
			LoaderBackgroundImage.SetUseSpecificNextTime();
			MotorTasks.Reset();
			UITasks.Reset();
			MotorTasks.JustReturned = true;
			Loader.DoLoad(Loader.SCENE_GAME);
		} else {
			// Checked every frame rather than once: free builds show Unlock Full Game and the Lite
			// button in place of Stats, and paid builds the reverse.
			if (Build.IsFreeVersion()) {
				UISystem.RemoveControl(m_ButtonStats);
				UISystem.AddControl_Unique(m_ButtonUnlockFullGame);
			} else {
				UISystem.RemoveControl(m_ButtonUnlockFullGame);
				UISystem.AddControl_Unique(m_ButtonStats);
			}
			if (Build.IsFreeVersion()) {
				UISystem.AddControl_Unique(m_LiteButton);
			} else {
				UISystem.RemoveControl(m_LiteButton);
			}
			// Only the first clicked button in this chain acts; navigation and purchase skip the
			// popup, the offer and UISystem.Update for that frame.
			if (m_ButtonMatchMaking.Clicked()) {
				Loader.DoLoad(Loader.SCENE_MATCHMAKING);
			} else if (m_ButtonHelp.Clicked()) {
				Loader.DoLoad(Loader.SCENE_HELP);
			} else if (m_ButtonStats.Clicked()) {
				Loader.DoLoad(Loader.SCENE_STATS);
			} else if (m_ButtonAchievements.Clicked()) {
				Loader.DoLoad(Loader.SCENE_ACHIEVEMENTS);
			} else if (m_ButtonDebug.Clicked()) {
				Loader.DoLoad(Loader.SCENE_DEBUG);
			} else if ((m_ButtonUnlockFullGame.ClickedOnce() || m_LiteButton.ClickedOnce())) {
				InAppPurchaseManager.BuyUnlockFullGame();
			} else {
				if (m_ButtonRecommendLater.Clicked()) {
					SetRecommendActive(false);
				}
				if (m_ButtonRecommend.Clicked()) {
					DoRecommend();
				}
				if (m_ButtonTellAFriend.Clicked()) {
					TellAFriend();
				}
				if (m_ButtonGetSong.Clicked()) {
					GetSong();
				}
				if (m_ButtonQuit.Clicked()) {
					Application.Quit();
				}
				if (m_ButtonMoreApps.Clicked()) {
					m_MoreAppsButtonPressed = true;
				} else {
					m_MoreAppsButtonPressed = false;
				}
				AdManager.Update();
				InitialOfferScreen.Update();
				// The offer screen hides both control sets while it is active; once it closes,
				// reapplying m_RecommendActive restores whichever set was showing.
				if (InitialOfferScreen.IsActive()) {
					SetRecommendControlsVisible(false);
					SetMainControlsVisible(false);
				} else {
					SetRecommendActive(m_RecommendActive);
				}
				
				UISystem.Update();
				// Escape quits from the menu, unlike the help scene, where it returns here.
				if (Input.GetKeyDown(KeyCode.Escape)) {
					Application.Quit();
				}
			}
		}
	}

	public virtual void OnDisable() {
		UISystem.Shutdown();
	}
	
	public static bool GetMoreAppsButtonPressed() {
		return m_MoreAppsButtonPressed;
	}
	
	public static bool GetMoreAppsButtonVisible() {
		// Reads the static button, so it needs a prior Awake.
		return m_ButtonMoreApps.IsVisible();
	}
	
	public static Rect GetMoreAppsButtonCoordinates() {
		return m_ButtonMoreApps.Dimensions();
	}
}
