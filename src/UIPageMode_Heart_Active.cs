/*
 * Draws the heart HUD each frame: a red or blue heart texture region is cropped and resized over
 * the empty heart so its height tracks level progress, and the level and money labels are
 * rewritten only when their values change. Begin looks up the controls by name, choosing the
 * suffixed set when Build.UseHighResHUD is true, and must run before UpdateControls, which uses
 * those cached references. Update goes Inactive as soon as the shared ShouldBeInactive test holds.
 */
using System;
using UnityEngine;

[Serializable]
    public class UIPageMode_Heart_Active : UIPageMode_Heart
    {
        private UIControl_TextureRegion m_HeartFullRed;
        private UIControl_TextureRegion m_HeartFullBlue;
        private UIControl_TextureRegion m_HeartEmpty;
        private UIControl_Text m_LevelText;
        private UIControl_Text m_MoneyText;
        private int m_LastLevel;
        private int m_LastMoney;

        public UIPageMode_Heart_Active()
        {
            // Starting at -10 makes the first comparison differ for any level or money other than
            // -10, so both labels are written on the first update.
            m_LastLevel = -10;
            m_LastMoney = -10;
        }

        public override void Begin(int PreviousMode)
        {
            GetUIPage().SetControlsVisible(true);
            GetUIPage().SetControlsEnabled(true);
            var suffix = string.Empty;
            if (Build.UseHighResHUD())
                suffix = "_ipad";
            m_HeartFullRed =
                (UIControl_TextureRegion) GetUIPage().GetControlByName("Heart_FullRed" + suffix);
            m_HeartFullBlue =
                (UIControl_TextureRegion) GetUIPage().GetControlByName("Heart_FullBlue" + suffix);
            m_HeartEmpty =
                (UIControl_TextureRegion) GetUIPage().GetControlByName("Heart_Empty" + suffix);
            m_LevelText =
                (UIControl_Text) GetUIPage().GetControlByName("Heart_LevelText" + suffix);
            m_MoneyText =
                (UIControl_Text) GetUIPage().GetControlByName("Heart_MoneyText" + suffix);
            UpdateControls();
        }

        public virtual void UpdateLevelText()
        {
            if (m_LastLevel != GirlAttributes.GetLevel())
            {
                m_LastLevel = GirlAttributes.GetLevel();
                m_LevelText.SetText(string.Empty + m_LastLevel);
            }
        }

        public virtual void UpdateMoneyText()
        {
            if (m_LastMoney != PlayerAttributes.GetMoney())
            {
                m_LastMoney = PlayerAttributes.GetMoney();
                m_MoneyText.SetText("$" + m_LastMoney);
            }
        }

        private void UpdateControls()
        {
            // Red is used for a Mood of zero or more and blue for a negative Mood; both crops are
            // 73 units wide, red spanning texture x 0 to 73 and blue 149 to 222.
            var levelFraction = GirlAttributes.LevelPercentage();
            UIControl_TextureRegion fill = null;
            var fillSourceX = default(float);
            var uvMax = default(Vector2);
            var invTexHeight = 1f / UIControlFactory.Instance().TexSize().y;
            var invTexWidth = 1f / UIControlFactory.Instance().TexSize().x;
            if (GirlAttributes.GetInt("Mood") < 0)
            {
                m_HeartFullRed.SetVisible(false);
                m_HeartFullBlue.SetVisible(true);
                fill = m_HeartFullBlue;
                fillSourceX = 149f;
                uvMax = new Vector2(222 * invTexWidth, 431 * invTexHeight);
            }
            else
            {
                m_HeartFullRed.SetVisible(true);
                m_HeartFullBlue.SetVisible(false);
                fill = m_HeartFullRed;
                fillSourceX = 0f;
                uvMax = new Vector2(73 * invTexWidth, 431 * invTexHeight);
            }

            // With a levelFraction of 0.5, the fill is sized 73 by 36.5, offset by 36.5 in y from
            // the empty heart, and its UVs start at texture row 394.5, so the slice keeps its edge
            // at row 431 and its height matches the fill.
            fill.SetSize(new Vector2(73f, 73 * levelFraction));
            var pos = m_HeartEmpty.GetPos();
            pos.y = pos.y + (73 - 73 * levelFraction);
            fill.SetPos(pos);
            var uvMin = new Vector2(fillSourceX * invTexWidth, (431f - 73f * levelFraction) * invTexHeight);
            fill.SetUVs(uvMin, uvMax);
            UpdateLevelText();
            UpdateMoneyText();
        }

        public override void Update()
        {
            if (!ShouldBeInactive())
                UpdateControls();
            else
                SetLogicMode(LogicModeID.Inactive);
        }
    }
