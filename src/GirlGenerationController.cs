/*
 * Runs the girl selection screen. It waits until at least three GirlAttribTmp components sit on
 * this object, builds the UI once, then lets the player browse indices 0 to 2. Update is a
 * two-state machine. State 1 slides the current character toward the side opposite the new one's
 * entry, and once it arrives LoadGirl makes the chosen profile current, refreshes text and gauges,
 * and spawns a character at the entry offset. State 0 slides that character to the centre and
 * handles the buttons; Select, Rematch and Customise each leave by loading another scene.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GirlGenerationController : MonoBehaviour
{
    UIControl_Button m_ButtonNext;
    UIControl_Button m_ButtonPrevious;
    UIControl_Button m_ButtonSelect;
    UIControl_Button m_ButtonRematch;
    UIControl_Button m_ButtonCustomise;

    UIControl_Text m_GirlName;
    UIControl_Text m_GirlNumber;
    Array m_Gauges;
	
	UIControl_Text m_LikesDislikes;
	UIControl_Text m_AttributesLeft;
	UIControl_Text m_AttributesRight;

    int m_CurrentGirl = 0;
    bool m_Initialised = false;

    Character m_Character;
    /// <summary>
    /// Spawn X for the next character: +m_GirlOffset after Next, -m_GirlOffset after Previous, and
    /// 0 for the first load. Its sign also sets which way the outgoing character exits.
    /// </summary>
    float m_GirlInitialXPos;
    /// <summary>
    /// 0 while browsing and centring, 1 while the outgoing character slides away.
    /// </summary>
    int m_State;
    /// <summary>
    /// Units per second, scaled by Time.deltaTime.
    /// </summary>
    float m_GirlMovingSpeed = 4.0f;
    float m_GirlOffset      = 3.0f;

    public virtual void LoadGirl(int index)
    {
        // Makes current the profile whose HudIndex matches. If none matches, the previous profile
        // stays current and the controls refresh from it.
        Component[] comps = this.gameObject.GetComponents(typeof(GirlAttribTmp));
        foreach (GirlAttribTmp attrib in comps)
        {
            if (index == attrib.HudIndex)
            {
                attrib.MakeCurrent();
                break;
            }
        }

        UpdateControls();

        // The previous character is shut down first so only one exists at a time.
        if (m_Character != null)
        {
            m_Character.Shutdown();
            m_Character = null;
        }

		GirlAttributes.SetUseZVirus(PlayerAttributes.GetFirstName() == "ZombieMaster");
        m_Character = new Character(new CharacterAttributes(), false);
        // Turned 180 degrees about Y and placed at the entry offset; state 0 then moves it to x =
        // 0.
        m_Character.GetGameObject().transform.Rotate(new Vector3(0, 180, 0));
        m_Character.GetGameObject().transform.position = new Vector3(m_GirlInitialXPos, 0, 0);
        m_Character.UglyTintHack();
    }

    public virtual bool Initialise_Internal()
    {
        Component[] comps = this.gameObject.GetComponents(typeof(GirlAttribTmp));

        int count = 0;

        foreach (GirlAttribTmp v in comps)
            count++;

        // Returning false makes Update retry this every frame until three profiles exist.
        if (count < 3)
            return false;

        UISystem.Initialise();

        // m_ButtonNext doubles as a guard so the controls are created and added only once.
        if (m_ButtonNext == null)
        {
            UISystem.AddControl(UIControlFactory.Instance().CreateControl("CharacterInfo_Background"));

            m_ButtonNext = (UIControl_Button)UIControlFactory.Instance().CreateControl("CharacterInfo_ButtonNext");
            m_ButtonPrevious = (UIControl_Button)UIControlFactory.Instance().CreateControl("CharacterInfo_ButtonPrevious");
            m_ButtonSelect = (UIControl_Button)UIControlFactory.Instance().CreateControl("CharacterInfo_ButtonSelect");
            m_ButtonRematch = (UIControl_Button)UIControlFactory.Instance().CreateControl("CharacterInfo_ButtonRematch");
            m_GirlName = (UIControl_Text)UIControlFactory.Instance().CreateControl("GirlSelect_GirlName");
            m_GirlNumber = (UIControl_Text)UIControlFactory.Instance().CreateControl("GirlSelect_GirlNumber");
			m_LikesDislikes = (UIControl_Text)UIControlFactory.Instance().CreateControl("GirlSelect_LikesDislikes");
			m_AttributesLeft = (UIControl_Text)UIControlFactory.Instance().CreateControl("GirlSelect_Attributes_Left");
			m_AttributesRight = (UIControl_Text)UIControlFactory.Instance().CreateControl("GirlSelect_Attributes_Right");
            m_ButtonCustomise = (UIControl_Button)UIControlFactory.Instance().CreateControl("CharacterInfo_ButtonCustomise");
			

            UISystem.AddControl(UIControlFactory.Instance().CreateControl("CharacterInfo_NameBackground"));

            UISystem.AddControl(m_ButtonNext);
            UISystem.AddControl(m_ButtonPrevious);
            UISystem.AddControl(m_ButtonSelect);
            UISystem.AddControl(m_ButtonRematch);
            UISystem.AddControl(m_GirlName);
            UISystem.AddControl(m_GirlNumber);
			UISystem.AddControl(m_LikesDislikes);
			UISystem.AddControl(m_AttributesLeft);
			UISystem.AddControl(m_AttributesRight);

            // The Customise button is created in every build but added to the UI only when the
            // build is neither free nor Android.
            if(!(Build.IsFreeVersion() || Build.IsAndroidBuild()))
            {
                UISystem.AddControl(m_ButtonCustomise);
            }

            m_Gauges = UIPage_GirlInfo.CreateGauges();

            for (int i = 0; i < m_Gauges.length; i++)
            {
                UISystem.AddControl((UIControl)m_Gauges[i]);
            }
        }

        LoadGirl(m_CurrentGirl);

        m_Initialised = true;
        return true;
    }

    public virtual void UpdateControls()
    {
        m_GirlName.SetText(GirlAttributes.GetString("Name"));
        // Shown 1-based, so index 0 displays #1.
        m_GirlNumber.SetText("#" + (m_CurrentGirl + 1));
		
		m_LikesDislikes.SetText(GirlAttributes.GetLikesDislikesString(""));
		
		m_AttributesLeft.SetText(GirlAttributes.GirlInfoLeftString());
		m_AttributesRight.SetText(GirlAttributes.GirlInfoRightString());
        UIPage_GirlInfo.UpdateGauges(m_Gauges);
    }

    public virtual void Update()
    {
        // Ads and the character keep updating even before initialisation completes.
        AdManager.Update();
        if (m_Character != null) m_Character.Update();

        if (m_Initialised == false)
        {
            m_Initialised = Initialise_Internal();

            if (m_Initialised == false)
                return;
        }

        switch(m_State)
        {
            case 0:
            {
                // Indices are kept within 0 to 2. With Next, the new girl enters from x = 3 and
                // the outgoing one exits toward -3; Previous mirrors this.
                if (m_ButtonPrevious.Clicked() && m_CurrentGirl > 0)
                {
                    m_GirlInitialXPos = -m_GirlOffset;
                    m_CurrentGirl--;
                    m_State = 1;
                }
                
                if (m_ButtonNext.Clicked() && m_CurrentGirl < 2)
                {
                    m_GirlInitialXPos = m_GirlOffset;
                    m_CurrentGirl++;
                    m_State = 1;
                }
                
                // The browse buttons are disabled at either end of the three-girl range.
                if (m_CurrentGirl == 0)
                    m_ButtonPrevious.SetEnabled(false);
                else
                    m_ButtonPrevious.SetEnabled(true);
                
                if (m_CurrentGirl == 2)
                    m_ButtonNext.SetEnabled(false);
                else
                    m_ButtonNext.SetEnabled(true);
                
                // Checking m_State == 0 skips these buttons in a frame where Previous or Next was
                // clicked.
                if (m_State == 0 && m_ButtonRematch.Clicked())
                {
                    // Returns at once so nothing else in this frame runs after the scene load is
                    // requested.
                    Loader.DoLoad(Loader.SCENE_CHARACTERGENERATION, false);
                    return;
                }
                
                if (m_State == 0 && m_ButtonSelect.Clicked())
                {
                    // The stats are updated after the game scene load is requested. Each of the
                    // three hair streaks grows when the current girl's HairColor equals its colour
                    // constant and is cleared otherwise.
                    GameController.ResetStateForNewGame();
					
                    LoaderBackgroundImage.SetUseSpecificNextTime();
                    Loader.DoLoad(Loader.SCENE_GAME);
					
					Stats.AddGirlDated();
					
					if (GirlAttributes.GetInt("HairColor") == HairColour.Blond)
						Stats.AddBlondeInARow();
					else
						Stats.ClearBlondesInARow();
					
					if (GirlAttributes.GetInt("HairColor") == HairColour.Black)
						Stats.AddBrunetteInARow();
					else
						Stats.ClearBrunettesInARow();
					
					if (GirlAttributes.GetInt("HairColor") == HairColour.Brown)
						Stats.AddRedHairInARow();
					else
						Stats.ClearRedHairInARow();
					
                    return;
                }

                if (m_State == 0 && m_ButtonCustomise.Clicked())
                {
                    GameController.ResetStateForNewGame();

                    LoaderBackgroundImage.SetUseSpecificNextTime();
                    Loader.DoLoad(Loader.SCENE_CHARACTEREDITOR);
                    return;
                }

                if (m_Character != null)
                {
                    // Moves toward x = 0 until within 0.01, clamping to 0 if a step crosses it on
                    // the side opposite the entry. At speed 4 and a 0.02 s frame, a girl entering
                    // from x = 3 moves 0.08 per frame and arrives in about 0.75 s.
                    if (Mathf.Abs(m_Character.GetGameObject().transform.position.x) > 0.01f)
                    {
                        if (m_Character.GetGameObject().transform.position.x > 0)
                        {
                            Vector3 pos = m_Character.GetGameObject().transform.position;
                            pos.x = pos.x - m_GirlMovingSpeed * Time.deltaTime;
                            m_Character.GetGameObject().transform.position = pos;
                        }
                        else
                        {
                            Vector3 pos = m_Character.GetGameObject().transform.position;
                            pos.x = pos.x + m_GirlMovingSpeed * Time.deltaTime;
                            m_Character.GetGameObject().transform.position = pos;
                        }

                        if (m_GirlInitialXPos < 0 && (m_Character.GetGameObject().transform.position.x > 0))
                        {
                            Vector3 pos = m_Character.GetGameObject().transform.position;
                            pos.x = 0;
                            m_Character.GetGameObject().transform.position = pos;
                        }

                        if (m_GirlInitialXPos > 0 && (m_Character.GetGameObject().transform.position.x < 0))
                        {
                            Vector3 pos = m_Character.GetGameObject().transform.position;
                            pos.x = 0;
                            m_Character.GetGameObject().transform.position = pos;
                        }
                    }
                }

            }   // end of case 0
            break;
                
            case 1:
            {
                // The exit point mirrors the entry point, so after Next the outgoing girl heads to
                // -3.
                float exitX = -m_GirlInitialXPos;

                // Stepping ends only when x equals exitX exactly, which the clamp below ensures
                // after an overshoot. The next frame then loads the new girl; with no character,
                // it loads at once.
                if (m_Character != null && Mathf.Abs(m_Character.GetGameObject().transform.position.x - exitX) > 0)
                {
                    if (m_Character.GetGameObject().transform.position.x > exitX)
                    {
                        Vector3 pos = m_Character.GetGameObject().transform.position;
                        pos.x = pos.x - m_GirlMovingSpeed * Time.deltaTime;
                        m_Character.GetGameObject().transform.position = pos;
                    }
                    else
                    {
                        Vector3 pos = m_Character.GetGameObject().transform.position;
                        pos.x = pos.x + m_GirlMovingSpeed * Time.deltaTime;
                        m_Character.GetGameObject().transform.position = pos;
                    }

                    float delta = m_Character.GetGameObject().transform.position.x - exitX;

                    // An overshoot past exitX is snapped back onto it, so the exact-equality test
                    // above is met.
                    if ((m_GirlInitialXPos < 0 && delta > 0) || (m_GirlInitialXPos > 0 && delta < 0))
                    {
                        Vector3 pos = m_Character.GetGameObject().transform.position;
                        pos.x = exitX;
                        m_Character.GetGameObject().transform.position = pos;
                    }
                }
                else
                {
                    // Spawns the newly indexed girl at m_GirlInitialXPos and returns to state 0 to
                    // slide her in.
                    this.LoadGirl(m_CurrentGirl);
                    m_State = 0;
                }
            }   // end of case 1
            break;
        }

        // Runs on every frame that reaches here, keeping a selection animation playing.
        SetRandomSelectAnim(m_Character);

        UISystem.Update();
    }
    
    public virtual void OnDisable()
    {
        // Unity calls this when the object is disabled or destroyed, including on scene unload; it
        // tears down the UI that Initialise_Internal set up.
        MusicJukebox.ClearPlayedInitialMusic();

        UISystem.Shutdown();
    }

    public static void SetRandomSelectAnim(Character character)
    {
        GameObject go = character.GetGameObject();
        Array anims = new Array();
        anims.Add("selection_00");
        anims.Add("selection_01");
        anims.Add("selection_02");
        anims.Add("selection_03");

        // A selection clip that is playing and not yet past its length is left alone. ClampForever
        // lets time run past the length, so once a clip finishes, a new one is chosen.
        for (int i = 0; i < anims.length; i++)
        {
            if (go.animation.IsPlaying((string)anims[i]))
            {
                if (go.animation[(string)anims[i]].time < go.animation[(string)anims[i]].clip.length)
                    return;
            }
        }
        
        // Integer Random.Range excludes the upper bound, so all four clips are candidates.
        int index = Random.Range(0, anims.length);
        string animToPlay = (string)anims[index];

        go.animation.CrossFade(animToPlay);
        go.animation[animToPlay].time = 0.0f;
        go.animation.wrapMode = WrapMode.ClampForever;
        // Sample applies the pose at time 0 immediately instead of waiting for the next animation
        // update.
        go.animation.Sample();
    }
    

    public virtual void Main()
    {
    }
}
