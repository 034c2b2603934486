using System;
using Boo.Lang.Runtime;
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
            // -10 cannot match a real level or amount, so the first update always writes both
            // texts.
            m_LastLevel = -10;
            m_LastMoney = -10;
        }

        public override void Begin(int PreviousMode)
        {
            UIPageMode_Heart_Active uIPageMode_Heart_Active = this;
            base.GetUIPage().SetControlsVisible(true);
            base.GetUIPage().SetControlsEnabled(true);
            var str = string.Empty;
            // The "_ipad" suffix selects the high-res copies of every heart control.
            if (Build.UseHighResHUD())
                str = "_ipad";
            m_HeartFullRed =
                (UIControl_TextureRegion) base.GetUIPage().GetControlByName(RuntimeServices.op_Addition("Heart_FullRed",
                    str));
            m_HeartFullBlue =
                (UIControl_TextureRegion) base.GetUIPage().GetControlByName(RuntimeServices.op_Addition("Heart_FullBlue",
                    str));
            m_HeartEmpty =
                (UIControl_TextureRegion) base.GetUIPage().GetControlByName(RuntimeServices.op_Addition("Heart_Empty",
                    str));
            m_LevelText =
                (UIControl_Text) base.GetUIPage().GetControlByName(RuntimeServices.op_Addition("Heart_LevelText", str));
            m_MoneyText =
                (UIControl_Text) base.GetUIPage().GetControlByName(RuntimeServices.op_Addition("Heart_MoneyText", str));
            uIPageMode_Heart_Active.UpdateControls();
        }

        public virtual void UpdateLevelText()
        {
            // The text is rewritten only when the level changes, not every frame.
            if (m_LastLevel != GirlAttributes.GetLevel())
            {
                m_LastLevel = GirlAttributes.GetLevel();
                m_LevelText.SetText(RuntimeServices.op_Addition(string.Empty, m_LastLevel));
            }
        }

        public virtual void UpdateMoneyText()
        {
            // The text is rewritten only when the money changes.
            if (m_LastMoney != PlayerAttributes.GetMoney())
            {
                m_LastMoney = PlayerAttributes.GetMoney();
                m_MoneyText.SetText(RuntimeServices.op_Addition("$", m_LastMoney));
            }
        }

        /// <summary>
        /// Fills the heart from the bottom in proportion to level progress. The heart is 73 pixels
        /// high; the fill source lies in the atlas, x 0 for red and 149 for blue, ending at y 431.
        /// </summary>
        private void UpdateControls()
        {
            // Level progress as a fraction; 0.5 gives a 36.5 pixel fill.
            var num = GirlAttributes.LevelPercentage();
            UIControl_TextureRegion uIControl_TextureRegion = null;
            var num2 = default(float);
            var vector = default(Vector2);
            // Reciprocals turn atlas pixel values into UV coordinates.
            var num3 = 1f / UIControlFactory.Instance().TexSize().y;
            var num4 = 1f / UIControlFactory.Instance().TexSize().x;
            // A negative mood shows the blue heart; zero or above shows red.
            if (GirlAttributes.GetInt("Mood") < 0)
            {
                m_HeartFullRed.SetVisible(false);
                m_HeartFullBlue.SetVisible(true);
                uIControl_TextureRegion = m_HeartFullBlue;
                num2 = 149f;
                // UV end point: x 222 is 149 + 73 for blue.
                vector = new Vector2(222 * num4, 431 * num3);
            }
            else
            {
                m_HeartFullRed.SetVisible(true);
                m_HeartFullBlue.SetVisible(false);
                uIControl_TextureRegion = m_HeartFullRed;
                num2 = 0f;
                vector = new Vector2(73 * num4, 431 * num3);
            }

            // Height shrinks with progress; width stays 73.
            uIControl_TextureRegion.SetSize(new Vector2(73f, 73 * (float) num));
            var pos = m_HeartEmpty.GetPos();
            // Moves the fill down by the empty part so it sits on the heart's bottom edge; at 0.5
            // that is 36.5 pixels.
            pos.y = pos.y + (73 - 73 * num);
            uIControl_TextureRegion.SetPos(pos);
            // The UV start moves up by the same amount, so only the lower part of the source is
            // sampled.
            var vec = new Vector2(num2 * num4, (431f - 73f * num) * num3);
            uIControl_TextureRegion.SetUVs(vec, vector);
            UpdateLevelText();
            UpdateMoneyText();
        }

        public override void Update()
        {
            var uIPageMode_Heart_Active = this;
            // Redraws every frame while visible and hides as soon as a hide condition appears.
            if (!ShouldBeInactive())
                uIPageMode_Heart_Active.UpdateControls();
            else
                ((LogicMode) this).SetLogicMode(LogicModeID.Inactive);
        }
    }
