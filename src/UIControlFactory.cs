/*
 * Builds HUD controls from text definitions that arrive one key at a time through the
 * LineProcessor overrides. Each "name" string opens a new UIControlDef in m_Entries, and later
 * keys fill in the most recent entry. Pixel texture positions are converted to 0–1 coordinates
 * against m_TexSize. CreateControl looks a definition up by name, picks the control class from its
 * Type, and passes the definition to the control's Setup. The constructor stores the newest
 * instance as the static one, and other controls read the texture size from it.
 */
using System;

[System.Serializable]
public class UIControlFactory : LineProcessor
{

	/// <summary>
	/// Definitions in the order their "name" keys arrived; only the last one receives further keys.
	/// </summary>
	protected UnityScript.Lang.Array m_Entries;

	private static UIControlFactory s_Instance;

	private static bool s_HasInstance;

	protected UnityEngine.Vector2 m_TexSize;

	public UIControlFactory()
	{
		// Default atlas size, used until an "@tex_size" key replaces it.
		m_TexSize = new UnityEngine.Vector2(512, 512);
		s_Instance = this;
		m_Entries = new UnityScript.Lang.Array();
		s_HasInstance = true;
	}

	public virtual UnityEngine.Vector2 TexSize()
	{
		return m_TexSize;
	}

	public static UIControlFactory Instance()
	{
		return s_Instance;
	}

	public static bool HasInstance()
	{
		return s_HasInstance;
	}

	/// <summary>
	/// Converts a pixel position and size into (uMin, vMin, uMax, vMax). With the default 512x512
	/// size, a position parsed as (64,128) with size (32,32) gives (0.125, 0.25, 0.1875, 0.3125).
	/// </summary>
	public virtual UnityEngine.Vector4 ComputeTCV4(string s, UnityEngine.Vector2 size)
	{
		UnityEngine.Vector2 pixelPos = StringUtils.ParseVec2(s);
		UnityEngine.Vector4 result = default(UnityEngine.Vector4);
		result.x = pixelPos.x / m_TexSize.x;
		result.y = pixelPos.y / m_TexSize.y;
		result.z = result.x + size.x / m_TexSize.x;
		result.w = result.y + size.y / m_TexSize.y;
		return result;
	}

	public override bool ProcessFloat(string key, float number)
	{
		bool handled;
		// Float keys need an entry to attach to, so any that come before the first "name" are
		// logged and rejected.
		if (m_Entries.length == 0)
		{
			UnityEngine.Debug.LogError("Error: we still don't have an element, cannot process '" + key + "'");
			handled = false;
		}
		else
		{
			UIControlDef def = (UIControlDef)m_Entries[m_Entries.length - 1];
			// Unlike in ProcessString, keys here are not lowercased, so they must match case
			// exactly.
			if (key == "line_length")
			{
				// The checked cast throws on a number outside the int range instead of wrapping.
				def.CharsPerLine = checked((int)number);
				def.has_CharsPerLine = true;
				handled = true;
			}
			else
			{
				if (key == "font_size")
				{
					def.FontSize = checked((int)number);
					def.has_FontSize = true;
					handled = true;
				}
				else
				{
					if (key == "zoffset")
					{
						def.has_ZOffset = true;
						def.ZOffset = number;
						handled = true;
					}
					else
					{
						handled = false;
					}
				}
			}
		}
		return handled;
	}

	public override bool ProcessString(string key, string s)
	{
		// Lowercasing makes string keys case-insensitive; the value s keeps its case.
		key = key.ToLower();
		bool handled;
		// Affects only UV lines processed after it; coordinates already computed are not rescaled.
		if (key == "@tex_size")
		{
			m_TexSize = StringUtils.ParseVec2(s);
			handled = true;
		}
		else
		{
			// Each name starts a new definition, so a repeated name adds a second entry instead of
			// updating the first.
			if (key == "name")
			{
				UIControlDef def = new UIControlDef();
				def.Name = s;
				def.has_Name = true;
				m_Entries.Add(def);
				handled = true;
			}
			else
			{
				if (m_Entries.length == 0)
				{
					UnityEngine.Debug.LogError("Error: we still don't have an element, cannot process '" + key + "'");
					handled = false;
				}
				else
				{
					UIControlDef def = (UIControlDef)m_Entries[m_Entries.length - 1];
					if (key == "texture")
					{
						def.has_TextureName = true;
						def.TextureName = s.Trim();
						handled = true;
					}
					else
					{
						if (key == "text")
						{
							def.Text = s.Trim();
							def.has_Text = true;
							handled = true;
						}
						else
						{
							if (key == "font")
							{
								def.FontName = s;
								def.has_FontName = true;
								handled = true;
							}
							else
							{
								if (key == "type")
								{
									def.Type = s;
									def.has_Type = true;
									handled = true;
								}
								else
								{
									if (key == "size")
									{
										def.Size = StringUtils.ParseVec2(s);
										def.has_Size = true;
										handled = true;
									}
									else
									{
										if (key == "iphone_pos")
										{
											def.PreferredPos = StringUtils.ParseVec2(s);
											def.has_PreferredPos = true;
											handled = true;
										}
										else
										{
											if (key == "ipad_pos")
											{
												def.IPadPos = StringUtils.ParseVec2(s);
												def.has_IPadPos = true;
												handled = true;
											}
											else
											{
												if (key == "uvs_displ")
												{
													def.UVDisplacement = StringUtils.ParseVec2(s);
													def.has_UVDisplacement = true;
													handled = true;
												}
												else
												{
													if (key == "colour")
													{
														def.Colour = StringUtils.ParseVec4(s);
														def.has_Colour = true;
														handled = true;
													}
													else
													{
														// Uses the entry's Size as it stands now, so "size"
														// must come before the uvs keys. Otherwise Size
														// still holds its default and the max corner equals
														// the min corner.
														if (key == "uvs_down")
														{
															def.UVs_Down = ComputeTCV4(s, def.Size);
															def.has_UVs_Down = true;
															handled = true;
														}
														else
														{
															if (key == "uvs_normal")
															{
																def.UVs_Normal = ComputeTCV4(s, def.Size);
																def.has_UVs_Normal = true;
																handled = true;
															}
															else
															{
																if (key == "uvs_ghost")
																{
																	def.UVs_Ghost = ComputeTCV4(s, def.Size);
																	def.has_UVs_Ghost = true;
																	handled = true;
																}
																else
																{
																	if (key == "doubletext")
																	{
																		// Only the exact lowercase string "true" enables it;
																		// anything else, including "True", stores 0.
																		if (s == "true")
																		{
																			def.UseDoubleText = 1;
																		}
																		else
																		{
																			def.UseDoubleText = 0;
																		}
																		def.has_DoubleText = true;
																		handled = true;
																	}
																	else
																	{
																		if (key == "textalign")
																		{
																			def.TextAlign = Alignment2D.FromString(s);
																			// An unrecognised alignment is still written to
																			// TextAlign, but has_TextAlign stays unset, so Setup
																			// ignores it.
																			if (def.TextAlign != Alignment2D.Invalid)
																			{
																				def.has_TextAlign = true;
																				handled = true;
																			}
																			else
																			{
																				UnityEngine.Debug.Log("Invalid alignment string");
																				handled = false;
																			}
																		}
																		else
																		{
																			if (key == "align")
																			{
																				def.Align = Alignment2D.FromString(s);
																				if (def.Align != Alignment2D.Invalid)
																				{
																					def.has_Align = true;
																					handled = true;
																				}
																				else
																				{
																					UnityEngine.Debug.Log("Invalid alignment string");
																					handled = false;
																				}
																			}
																			else
																			{
																				handled = false;
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return handled;
	}

	/// <summary>
	/// A linear scan that returns the first match, so with duplicate names the earliest definition
	/// wins; returns null when nothing matches.
	/// </summary>
	public virtual UIControlDef FindDefByName(string Name)
	{
		int count = m_Entries.length;
		int i = 0;
		while (i < count)
		{
			UIControlDef def = (UIControlDef)m_Entries[i];
			if (def.Name == Name)
			{
				return def;
			}
			i = i + 1;
		}
		return null;
	}

	public virtual UIControl CreateControl(string Name)
	{
		UIControl result;
		UIControlDef def = null;
		// On high-res HUDs a "<name>_ipad" definition takes priority, and the plain name is the
		// fallback when it is absent.
		if (Build.UseHighResHUD())
		{
			def = FindDefByName(Name + "_ipad");
		}
		if (def == null)
		{
			def = FindDefByName(Name);
		}
		if (def == null)
		{
			UnityEngine.Debug.LogError("Error: Could not create hud element '" + Name + "' because it's definition has not been found.");
			result = null;
		}
		else
		{
			result = CreateControlFromDef(def);
		}
		return result;
	}

	private UIControl CreateControlFromDef(UIControlDef def)
	{
		UIControl control = null;
		// Type strings are compared case-sensitively against the built-in control classes.
		if (def.Type == "Button")
		{
			control = new UIControl_Button();
		}
		if (def.Type == "TextButton")
		{
			control = new UIControl_TextButton();
		}
		if (def.Type == "TextureRegion")
		{
			control = new UIControl_TextureRegion();
		}
		if (def.Type == "TextWithBackground")
		{
			control = new UIControl_TextWithBackground();
		}
		if (def.Type == "Text")
		{
			control = new UIControl_Text();
		}
		if (def.Type == "Sprite")
		{
			control = new UIControl_Sprite();
		}
		// An unknown Type is treated as the name of another definition. The control is built from
		// that definition first, then this definition's Setup runs on top, so the fields it sets
		// override the base's. For example, a Type of "BigButton" that names a definition of Type
		// "Button" yields a UIControl_Button configured by both.
		if (control == null)
		{
			UIControlDef baseDef = FindDefByName(def.Type);
			if (baseDef != null)
			{
				control = CreateControlFromDef(baseDef);
			}
		}
		// If neither a built-in type nor a base definition matched, null is returned without a log
		// message.
		if (control != null)
		{
			control.Setup(def);
		}
		return control;
	}

	public virtual void Main()
	{
	}
}
