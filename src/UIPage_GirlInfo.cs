/*
 * Builds the girl info page: seven fixed controls, then ten gauge sprites laid out in two columns
 * with frames set from the girl's trait scores, then the inactive and active character-info modes,
 * starting Inactive. The static CreateGauges and UpdateGauges share a UnityScript Array and rely
 * on its order, so index 0 is the Naughty gauge and index 9 the Sexy one.
 */
using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
    public class UIPage_GirlInfo : UIPage
    {
        private Array m_Gauges;

        public static Array CreateGauges()
        {
            var result = new Array();
            // Indexes 0 to 4 form a column at x 110 and 5 to 9 a column at x 252, with rows 17
            // apart starting at y 313; for example, i = 7 lands at (252, 347).
            for (var i = 0; i < 10; i++)
            {
                var gauge = (UIControl_Sprite) UIControlFactory.Instance().CreateControl("CharacterInfo_Gauge");
                result.Add(gauge);
                var x = 110;
                var y = 313;
                if (i < 5)
                    y = y + i * 17;
                else
                {
                    y = y + (i - 5) * 17;
                    x = x + 142;
                }

                gauge.SetPos(new Vector2(x, y));
            }

            return result;
        }

        private static UIControl_Sprite Gauge(Array Gauges, int i)
        {
            // The Array stores its items untyped, so each gauge is cast back to a sprite.
            return (UIControl_Sprite) Gauges[i];
        }

        /// <summary>
        /// Each trait's integer is used directly as the sprite frame number.
        /// </summary>
        public static void UpdateGauges(Array Gauges)
        {
            Gauge(Gauges, 0).SetFrame(GirlAttributes.GetInt("Naughty"));
            Gauge(Gauges, 1).SetFrame(GirlAttributes.GetInt("Funny"));
            Gauge(Gauges, 2).SetFrame(GirlAttributes.GetInt("HealthConscious"));
            Gauge(Gauges, 3).SetFrame(GirlAttributes.GetInt("Affectionate"));
            Gauge(Gauges, 4).SetFrame(GirlAttributes.GetInt("Responsible"));
            Gauge(Gauges, 5).SetFrame(GirlAttributes.GetInt("Smart"));
            Gauge(Gauges, 6).SetFrame(GirlAttributes.GetInt("Caring"));
            Gauge(Gauges, 7).SetFrame(GirlAttributes.GetInt("Affluent"));
            Gauge(Gauges, 8).SetFrame(GirlAttributes.GetInt("Feminine"));
            Gauge(Gauges, 9).SetFrame(GirlAttributes.GetInt("Sexy"));
        }

        public override bool Initialise()
        {
            if (UIControlFactory.HasInstance())
            {
                RegisterControl(UIControlFactory.Instance().CreateControl("CharacterInfo_Background"));
                RegisterControl(UIControlFactory.Instance().CreateControl("CharacterInfo_ButtonContinue"));
                RegisterControl(UIControlFactory.Instance().CreateControl("CharacterInfo_NameBackground"));
                RegisterControl(UIControlFactory.Instance().CreateControl("GirlSelect_GirlName"));
                RegisterControl(UIControlFactory.Instance().CreateControl("GirlSelect_LikesDislikes"));
                RegisterControl(UIControlFactory.Instance().CreateControl("GirlSelect_Attributes_Left"));
                RegisterControl(UIControlFactory.Instance().CreateControl("GirlSelect_Attributes_Right"));
                m_Gauges = CreateGauges();
                // Frames are set here, before the gauges are registered; nothing in this class
                // refreshes them later.
                UpdateGauges(m_Gauges);
                for (var i = 0; i < m_Gauges.length; i++)
                {
                    RegisterControl((UIControl) m_Gauges[i]);
                }

                RegisterMode(new UIPageMode_CharacterInfo_Inactive(), LogicModeID.Inactive);
                RegisterMode(new UIPageMode_CharacterInfo_Active(), LogicModeID.Active);
                SetLogicMode(LogicModeID.Inactive);
            }

            return true;
        }
    }
