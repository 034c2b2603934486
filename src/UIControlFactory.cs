using System;

/// <summary>
/// Holds the control definitions read from text and builds controls from them by name. Each "name"
/// key opens a new definition, and later keys fill in the most recent one.
/// </summary>
[System.Serializable]
public class UIControlFactory : LineProcessor
{

	protected UnityScript.Lang.Array m_Entries;

	/// <summary>
	/// The last factory constructed becomes the shared instance. Sprites read the texture size
	/// through it.
	/// </summary>
	private static UIControlFactory s_Instance;

	private static bool s_HasInstance;

	protected UnityEngine.Vector2 m_TexSize;

	public UIControlFactory()
	{
		// The default texture size is 512x512 until an "@tex_size" key overrides it.
		m_TexSize = new UnityEngine.Vector2(512, 512);
		s_Instance = this;
		m_Entries = new UnityScript.Lang.Array();
		s_HasInstance = true;
	}

	static UIControlFactory()
	{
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
	/// Converts a pixel position plus a pixel size into normalised texture coordinates (min x, min
	/// y, max x, max y). With a 512x512 texture, position "128,64" and size 32x32 give (0.25,
	/// 0.125, 0.3125, 0.1875).
	/// </summary>
	public virtual UnityEngine.Vector4 ComputeTCV4(string s, UnityEngine.Vector2 size)
	{
		UnityEngine.Vector2 vector = StringUtils.ParseVec2(s);
		UnityEngine.Vector4 result;
		result = default(UnityEngine.Vector4);
		result.x = vector.x / m_TexSize.x;
		result.y = vector.y / m_TexSize.y;
		result.z = result.x + size.x / m_TexSize.x;
		result.w = result.y + size.y / m_TexSize.y;
		return result;
	}

	/// <summary>
	/// Numeric keys apply to the most recently named definition. Returns false for an unknown key,
	/// or if no "name" has been read yet.
	/// </summary>
	public override bool ProcessFloat(string key, float number)
	{
		int num;
		if (m_Entries.length == 0)
		{
			UnityEngine.Debug.LogError(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Error: we still don't have an element, cannot process '", key), "'"));
			num = 0;
		}
		else
		{
			object obj = m_Entries[checked(m_Entries.length - 1)];
			if (!(obj is UIControlDef))
			{
				obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(UIControlDef));
			}
			UIControlDef def = (UIControlDef)obj;
			if (key == "line_length")
			{
				// The checked cast throws OverflowException when the float is outside the int
				// range.
				def.CharsPerLine = checked((int)number);
				def.has_CharsPerLine = true;
				num = 1;
			}
			else
			{
				if (key == "font_size")
				{
					def.FontSize = checked((int)number);
					def.has_FontSize = true;
					num = 1;
				}
				else
				{
					if (key == "zoffset")
					{
						def.has_ZOffset = true;
						def.ZOffset = number;
						num = 1;
					}
					else
					{
						num = 0;
					}
				}
			}
		}
		return num != 0;
	}

	/// <summary>
	/// Keys are matched case-insensitively. The value string is passed through unchanged except
	/// where it is trimmed.
	/// </summary>
	public override bool ProcessString(string key, string s)
	{
		key = key.ToLower();
		int num;
		// "@tex_size" applies to the whole factory and needs no current definition. Texture
		// coordinates computed before it use the old size.
		if (key == "@tex_size")
		{
			m_TexSize = StringUtils.ParseVec2(s);
			num = 1;
		}
		else
		{
			// Each "name" starts a new entry. Repeated names are kept, but lookup returns only the
			// first one.
			if (key == "name")
			{
				UIControlDef uIControlDef = new UIControlDef();
				uIControlDef.Name = s;
				uIControlDef.has_Name = true;
				m_Entries.Add(uIControlDef);
				num = 1;
			}
			else
			{
				if (m_Entries.length == 0)
				{
					UnityEngine.Debug.LogError(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Error: we still don't have an element, cannot process '", key), "'"));
					num = 0;
				}
				else
				{
					object obj = m_Entries[checked(m_Entries.length - 1)];
					if (!(obj is UIControlDef))
					{
						obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(UIControlDef));
					}
					UIControlDef def = (UIControlDef)obj;
					if (key == "texture")
					{
						def.has_TextureName = true;
						def.TextureName = s.Trim();
						num = 1;
					}
					else
					{
						if (key == "text")
						{
							def.Text = s.Trim();
							def.has_Text = true;
							num = 1;
						}
						else
						{
							if (key == "font")
							{
								def.FontName = s;
								def.has_FontName = true;
								num = 1;
							}
							else
							{
								if (key == "type")
								{
									def.Type = s;
									def.has_Type = true;
									num = 1;
								}
								else
								{
									if (key == "size")
									{
										def.Size = StringUtils.ParseVec2(s);
										def.has_Size = true;
										num = 1;
									}
									else
									{
										if (key == "iphone_pos")
										{
											def.PreferredPos = StringUtils.ParseVec2(s);
											def.has_PreferredPos = true;
											num = 1;
										}
										else
										{
											if (key == "ipad_pos")
											{
												def.IPadPos = StringUtils.ParseVec2(s);
												def.has_IPadPos = true;
												num = 1;
											}
											else
											{
												if (key == "uvs_displ")
												{
													def.UVDisplacement = StringUtils.ParseVec2(s);
													def.has_UVDisplacement = true;
													num = 1;
												}
												else
												{
													if (key == "colour")
													{
														def.Colour = StringUtils.ParseVec4(s);
														def.has_Colour = true;
														num = 1;
													}
													else
													{
														if (key == "uvs_down")
														{
															// The texture coordinate keys use the Size already
															// set on this definition, so "size" must come before
															// them. Otherwise the size is the zero default and
															// the region collapses to a point.
															def.UVs_Down = ComputeTCV4(s, def.Size);
															def.has_UVs_Down = true;
															num = 1;
														}
														else
														{
															if (key == "uvs_normal")
															{
																def.UVs_Normal = ComputeTCV4(s, def.Size);
																def.has_UVs_Normal = true;
																num = 1;
															}
															else
															{
																if (key == "uvs_ghost")
																{
																	def.UVs_Ghost = ComputeTCV4(s, def.Size);
																	def.has_UVs_Ghost = true;
																	num = 1;
																}
																else
																{
																	if (key == "doubletext")
																	{
																		// Only the exact lowercase string "true" turns
																		// double text on.
																		if (s == "true")
																		{
																			def.UseDoubleText = 1;
																		}
																		else
																		{
																			def.UseDoubleText = 0;
																		}
																		def.has_DoubleText = true;
																		num = 1;
																	}
																	else
																	{
																		if (key == "textalign")
																		{
																			// An invalid alignment is still stored in the field,
																			// but the has_ flag stays false, so Setup ignores
																			// it.
																			def.TextAlign = Alignment2D.FromString(s);
																			if (def.TextAlign != Alignment2D.Invalid)
																			{
																				def.has_TextAlign = true;
																				num = 1;
																			}
																			else
																			{
																				UnityEngine.Debug.Log("Invalid alignment string");
																				num = 0;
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
																					num = 1;
																				}
																				else
																				{
																					UnityEngine.Debug.Log("Invalid alignment string");
																					num = 0;
																				}
																			}
																			else
																			{
																				num = 0;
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
		return num != 0;
	}

	/// <summary>
	/// Linear search that returns the first definition with an exact, case-sensitive name match, or
	/// null.
	/// </summary>
	public virtual UIControlDef FindDefByName(string Name)
	{
		int num = m_Entries.length;
		int i = 0;
		UIControlDef result;
		while (i < num)
		{
			object obj = m_Entries[i];
			if (!(obj is UIControlDef))
			{
				obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(UIControlDef));
			}
			UIControlDef uIControlDef = (UIControlDef)obj;
			if (uIControlDef.Name == Name)
			{
				result = uIControlDef;
				return result;
			}
			i = checked(i + 1);
		}
		result = null;
		return result;
	}

	/// <summary>
	/// In high-resolution HUD mode, the "&lt;Name&gt;_ipad" definition is preferred. If it is
	/// missing, the plain name is used instead.
	/// </summary>
	public virtual UIControl CreateControl(string Name)
	{
		UIControl result;
		UIControlDef uIControlDef = null;
		if (Build.UseHighResHUD())
		{
			uIControlDef = FindDefByName(Boo.Lang.Runtime.RuntimeServices.op_Addition(Name, "_ipad"));
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(uIControlDef, null))
		{
			uIControlDef = FindDefByName(Name);
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(uIControlDef, null))
		{
			UnityEngine.Debug.LogError(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Error: Could not create hud element '", Name), "' because it's definition has not been found."));
			result = null;
		}
		else
		{
			result = CreateControlFromDef(uIControlDef);
		}
		return result;
	}

	/// <summary>
	/// Known type strings map straight to control classes. Any other type is looked up as the name
	/// of another definition and built recursively from it, then set up with this definition, so
	/// definitions can inherit a base type. A definition that names itself as its type recurses
	/// without end.
	/// </summary>
	private UIControl CreateControlFromDef(UIControlDef def)
	{
		UIControl uIControl = null;
		if (def.Type == "Button")
		{
			uIControl = new UIControl_Button();
		}
		if (def.Type == "TextButton")
		{
			uIControl = new UIControl_TextButton();
		}
		if (def.Type == "TextureRegion")
		{
			uIControl = new UIControl_TextureRegion();
		}
		if (def.Type == "TextWithBackground")
		{
			uIControl = new UIControl_TextWithBackground();
		}
		if (def.Type == "Text")
		{
			uIControl = new UIControl_Text();
		}
		if (def.Type == "Sprite")
		{
			uIControl = new UIControl_Sprite();
		}
		// Returns null when the type is neither a known class nor a known definition name.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(uIControl, null))
		{
			UIControlDef uIControlDef = FindDefByName(def.Type);
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(uIControlDef, null))
			{
				uIControl = CreateControlFromDef(uIControlDef);
			}
		}
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(uIControl, null))
		{
			uIControl.Setup(def);
		}
		return uIControl;
	}

	public virtual void Main()
	{
	}
}
