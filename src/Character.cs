/*
 * Loads a skinned character model from resources and keeps only the meshes named by the current
 * body-part choices. It tints them from the colours in GirlAttributes, adds capsule colliders to
 * named bones and maps screen rays or swipe segments onto those bones as codes 0 to 3, or -1 for
 * no hit. Character.Init runs UpdateSkins, then CreateColliders, then DoTinting. CharacterEditor
 * cycles through ten editable items and writes each choice into GirlAttributes or GirlAttribTmp.
 * ReloadCharacter then refreshes the one Character it keeps, and Update re-tints that character
 * over the next five calls. CutsceneManager shows a cutscene image and loads the game scene once
 * UITasks.TextToAccept becomes null.
 */
using System;
using UnityEngine;

[Serializable]
public class Character {
	/// <summary>
	/// Counts finished tint bursts on this instance. Every fifth burst triggers
	/// Resources.UnloadUnusedAssets and resets the counter to 0.
	/// </summary>
	public int DoUnload;
	private CharacterAttributes m_Attributes;
	private GameObject m_GameObject;
	private bool m_UseUnderwear;
	private bool m_DeleteUnusedMeshes;
	/// <summary>
	/// Number of Update calls that still reapply the tint. UglyTintHack sets it to 5, and Update
	/// counts it down to 0.
	/// </summary>
	private int m_UglyTintHack;
	
	public Character (CharacterAttributes attributes, bool useUnderwear, bool deleteUnusedMeshes) { Init(attributes, useUnderwear, deleteUnusedMeshes); }
	/// <summary>
	/// Same as the three-argument constructor, with deleteUnusedMeshes set to true.
	/// </summary>
	public Character (CharacterAttributes attributes, bool useUnderwear) { Init(attributes, useUnderwear, true); }
	public virtual void Shutdown () { UnityEngine.Object.Destroy(m_GameObject); }
	
	protected virtual void Init (CharacterAttributes attributes, bool useUnderwear, bool deleteUnusedMeshes) {
		CHK.DO(attributes != null);
		
		m_Attributes = attributes;
		m_UseUnderwear = useUnderwear;
		m_DeleteUnusedMeshes = deleteUnusedMeshes;
		
		// Instantiates the mesh prefab. TintMesh, colliders and bone lookups later find their
		// objects by scene-wide name with GameObject.Find, not by searching under m_GameObject.
		m_GameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("specific/meshes/Meshes"));
		if (m_GameObject == null) Debug.Log("Failed creating character object.");
		else {
			// Capsule sizes in CreateColliders are in the bones' local units, so this scale
			// enlarges them as well.
			m_GameObject.transform.localScale = new Vector3(10, 10, 10);
			// Order matters: skins are filtered before tinting, and colliders must exist before
			// DoRaycast or DoCharacterAlignedLineCollision can report hits.
			UpdateSkins();
			CreateColliders();
			DoTinting();
		}
	}
	public virtual void UglyTintHack () { m_UglyTintHack = 5; }
	public virtual void Update () {
		// Every Update that runs while the counter is positive re-tints. Example: after
		// UglyTintHack, five Update calls each run DoTinting, and the fifth call also adds one to
		// DoUnload.
		if (m_UglyTintHack > 0) {
			DoTinting();
			m_UglyTintHack--;
			if (m_UglyTintHack == 0) {
				DoUnload++;
				if (DoUnload == 5) {
					DoUnload = 0;
					Resources.UnloadUnusedAssets();
				}
			}
		}
	}
	public virtual Transform GetTransform () { return m_GameObject.transform; }
	public virtual GameObject GetGameObject () { return m_GameObject; }
	/// <summary>
	/// Each call pairs a tint type with a body-part index (type 0 skin, 1 hair, 2 clothes, 3 lower
	/// clothes). Parts 0 and 8 get hair, part 3 clothes and part 5 lower clothes; the rest get
	/// skin.
	/// </summary>
	public virtual void DoTinting () {
		TintMesh(1, 0, m_UseUnderwear);
		TintMesh(0, 1, m_UseUnderwear);
		TintMesh(0, 2, m_UseUnderwear);
		TintMesh(2, 3, m_UseUnderwear);
		TintMesh(0, 4, m_UseUnderwear);
		TintMesh(3, 5, m_UseUnderwear);
		TintMesh(0, 6, m_UseUnderwear);
		TintMesh(0, 7, m_UseUnderwear);
		TintMesh(1, 8, m_UseUnderwear);
	}
	/// <summary>
	/// Returns false when no object carries the part's mesh name. Otherwise it replaces the
	/// material with a new one built from the configured shader and carries the previous main
	/// texture over.
	/// </summary>
	private bool TintMesh (int TintType, int BodyPartIndex, bool Underwear) {
		Color c = new Color();
		if (TintType == 0) c = GirlAttributes.GetSkinColour();
		else if (TintType == 1) c = GirlAttributes.GetHairColour();
		else if (TintType == 2) c = GirlAttributes.GetClothesColour();
		else if (TintType == 3) c = GirlAttributes.GetLowerClothesColour();
		// An unknown TintType keeps the default Color, which is all zero. Forcing alpha to 1 then
		// makes it opaque black.
		c.a = 1.0f;
		string meshName = GirlAttributes.GetMeshName(BodyPartIndex, Underwear);
		GameObject g = GameObject.Find(meshName);
		if (g) {
			// The texture is read from the current material before it is replaced, so repeated
			// tinting keeps the same texture.
			Texture t = g.renderer.material.mainTexture;
			// Reads the per-part key, for example "BodyPartShader_3". A missing or empty value
			// falls back to the "Alpha Tint" shader.
			string shaderName = Config.GetString("BodyPartShader_" + BodyPartIndex);
			Shader shader = null;
			if (shaderName != null && shaderName.Length > 0) {
				shaderName = shaderName.Trim();
				shader = Shader.Find(shaderName);
			}
			if (shader == null) shader = Shader.Find("Alpha Tint");
			string textureFolder = "specific/textures/character_textures/";
			// Swaps textures by exact name between the T and Z sets according to the zombie flag.
			// Textures with any other name pass through unchanged.
			if (GirlAttributes.GetUseZVirus()) {
				if (t.name == "Main_T1") t = (Texture)Resources.Load(textureFolder + "Main_Z1");
				if (t.name == "Main_T") t = (Texture)Resources.Load(textureFolder + "Main_Z");
			} else {
				if (t.name == "Main_Z1") t = (Texture)Resources.Load(textureFolder + "Main_T1");
				if (t.name == "Main_Z") t = (Texture)Resources.Load(textureFolder + "Main_T");
			}
			g.renderer.material = new Material(shader);
			g.renderer.material.mainTexture = t;
			g.renderer.material.color = c;
			// Shaders that declare _AlphaTex receive the same texture there too.
			if (g.renderer.material.HasProperty("_AlphaTex")) g.renderer.material.SetTexture("_AlphaTex", t);
			return true;
		}
		return false;
	}
	/// <summary>
	/// Linear scan for an exact match between the object's name and one entry of the list.
	/// </summary>
	private bool HasValidName (UnityScript.Lang.Array validNames, GameObject g) {
		int len = validNames.length;
		for (int i = 0; i < len; i++) {
			string validName = (string)validNames[i];
			if (g.name == validName) {
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Builds the list of wanted mesh names for parts 0 to BodyPartCount-1 from the current mesh
	/// indices. Skinned meshes with a name on the list are enabled. Any other skinned mesh is
	/// destroyed or only disabled, depending on m_DeleteUnusedMeshes. A disabled mesh can be
	/// enabled again by a later call, which is why the editor passes false.
	/// </summary>
	public virtual void UpdateSkins () {
		UnityScript.Lang.Array validNames = new UnityScript.Lang.Array();
		for (int i = 0; i < Config.GetInt("BodyPartCount"); i++) {
			string meshName = GirlAttributes.GetMeshName(i, m_UseUnderwear);
			validNames.Add(meshName);
		}
		Component[] meshes = m_GameObject.GetComponentsInChildren(typeof(SkinnedMeshRenderer));
		for (int j = 0; j < meshes.Length; j++)
			if (!HasValidName(validNames, ((SkinnedMeshRenderer)meshes[j]).gameObject)) {
				if (m_DeleteUnusedMeshes) {
					UnityEngine.Object.Destroy(((SkinnedMeshRenderer)meshes[j]).gameObject);
				}
				else {
					((SkinnedMeshRenderer)meshes[j]).enabled = false;
				}
			}
			else {
				((SkinnedMeshRenderer)meshes[j]).enabled = true;
				((SkinnedMeshRenderer)meshes[j]).updateWhenOffscreen = true;
			}
		// All plain MeshRenderer and MeshFilter components under the character are removed on
		// every call, so only skinned meshes remain visible.
		Component[] meshRenderers = m_GameObject.GetComponentsInChildren(typeof(MeshRenderer));
		for (int k = 0; k < meshRenderers.Length; k++) UnityEngine.Object.Destroy(meshRenderers[k]);
		Component[] meshFilters = m_GameObject.GetComponentsInChildren(typeof(MeshFilter));
		for (int l = 0; l < meshFilters.Length; l++) UnityEngine.Object.Destroy(meshFilters[l]);
	}
	/// <summary>
	/// Looks the bone up by global name and configures the first CapsuleCollider on it. Direction 0
	/// is the bone's local X axis.
	/// </summary>
	private void AddCapsule (string boneName, float radius, float height, int direction, Vector3 center) {
		GameObject bone = GameObject.Find(boneName);
		if (bone == null) Debug.LogError("AddCapsule cannot find bone named '" + boneName + "'");
		else {
			bone.AddComponent("CapsuleCollider");
			CapsuleCollider collider = (CapsuleCollider)bone.GetComponent(typeof(CapsuleCollider));
			collider.radius = radius;
			collider.height = height;
			collider.direction = direction;
			collider.center = center;
		}
	}
	private void CreateColliders () {
		// Each capsule lies along its bone's local X axis with its centre shifted along that axis;
		// sizes are in the bone's local units.
		AddCapsule("B_Head", 0.014f, 0.0268f, 0, new Vector3(-0.013f, 0, 0));
		AddCapsule("B_Neck", 0.016f, 0.0268f, 0, new Vector3(-0.01f, 0, 0));
		AddCapsule("B_Chest", 0.02f, 0.05f, 0, new Vector3(-0.015f, 0, 0));
		AddCapsule("B_Abs", 0.02f, 0.05f, 0, new Vector3(0.01f, 0, 0));
		AddCapsule("B_Pelvis", 0.03f, 0.08f, 0, new Vector3(0.05f, 0, 0));
	}
	/// <summary>
	/// Bones are tested in a fixed priority order, and the first hit wins regardless of depth.
	/// Example: a ray crossing both chest and pelvis returns 1, because pelvis is tested first.
	/// Head and neck both return 0.
	/// </summary>
	public virtual int DoRaycast (Vector3 screenPos) {
		Ray ray = Camera.main.ScreenPointToRay(screenPos);
		if (CollideWithBone("B_Head", ray)) return 0;
		else if (CollideWithBone("B_Neck", ray)) return 0;
		else if (CollideWithBone("B_Pelvis", ray)) return 1;
		else if (CollideWithBone("B_Abs", ray)) return 2;
		else if (CollideWithBone("B_Chest", ray)) return 3;
		
		return -1;
	}
	/// <summary>
	/// Uses the same priority order and codes as DoRaycast, but tests the segment between two
	/// screen points instead of a single ray.
	/// </summary>
	public virtual int DoCharacterAlignedLineCollision (Vector3 p0, Vector3 p1) {
		if (CheckLineIntersect("B_Head", p0, p1)) return 0;
		else if (CheckLineIntersect("B_Neck", p0, p1)) return 0;
		else if (CheckLineIntersect("B_Pelvis", p0, p1)) return 1;
		else if (CheckLineIntersect("B_Abs", p0, p1)) return 2;
		else if (CheckLineIntersect("B_Chest", p0, p1)) return 3;
		return -1;
	}
	private bool CollideWithBone (string boneName, Ray ray) {
		CapsuleCollider collider = GetCollider(boneName);
		if (collider != null) {
			RaycastHit hit = new RaycastHit();
			// The hit test reaches at most 100 world units along the ray.
			if (collider.Raycast(ray, out hit, 100)) return true;
		} else Debug.LogError("Collider for bone " + boneName + " is null.");
		return false;
	}
	/// <summary>
	/// Casts the screen ray onto the given plane and returns the hit point. A parallel ray, or a
	/// plane behind the camera, yields the zero vector.
	/// </summary>
	private Vector3 ComputePositionOnPlane (Vector3 TouchPosition, float PlaneDistance) {
		Ray mouseRay = Camera.main.ScreenPointToRay(TouchPosition);
		Plane p = new Plane();
		p.normal = new Vector3(0, 0, 1);
		p.distance = PlaneDistance;
		float dist = 0;
		if (p.Raycast(mouseRay, out dist)) {
			Vector3 direction = mouseRay.direction;
			direction.Normalize();
			return direction * dist + mouseRay.origin;
		}
		return new Vector3(0, 0, 0);
	}
	private bool CheckLineIntersect (string BoneName, Vector3 InitialPos, Vector3 FinalPosition) {
		GameObject bone = GameObject.Find(BoneName);
		if (bone != null) {
			// Both swipe ends are projected onto a plane through the bone's z (a plane facing +z at
			// distance d lies at z = -d), and the segment between them is tested against the capsule.
			float dist = -bone.transform.position.z;
			Vector3 p0 = ComputePositionOnPlane(InitialPos, dist);
			Vector3 p1 = ComputePositionOnPlane(FinalPosition, dist);
			CapsuleCollider collider = (CapsuleCollider)bone.GetComponent(typeof(CapsuleCollider));
			if (collider != null) {
				Vector3 direction = p1 - p0;
				float mag = direction.magnitude;
				// Segments of 0.001 or shorter, such as a tap without movement, count as no hit.
				// Limiting the ray to mag restricts the test to the swiped span.
				if (mag > 0.001f) {
					direction.Normalize();
					Ray ray = new Ray();
					ray.origin = p0;
					ray.direction = direction;
					RaycastHit hit = new RaycastHit();
					if (collider.Raycast(ray, out hit, mag)) return true;
				}
			} else Debug.LogError("Bone " + BoneName + " doesn't have a collider.");
		} else Debug.LogError("Bone " + BoneName + " couldn't be found.");
		return false;
	}
	/// <summary>
	/// Logs and returns null when either the bone or its capsule is missing.
	/// </summary>
	public virtual CapsuleCollider GetCollider (string boneName) {
		GameObject bone = GameObject.Find(boneName);
		if (bone != null) {
			CapsuleCollider capsule = (CapsuleCollider)bone.GetComponent(typeof(CapsuleCollider));
			if (capsule != null) return capsule;
			else Debug.LogError("GetCollider cannot find collider in bone named '" + boneName + "'");
		} else Debug.LogError("GetCollider cannot find bone named '" + boneName + "'");
		return null;
	}
	/// <summary>
	/// Rejects null or empty names. Otherwise it cross-fades to the clip and makes it loop.
	/// </summary>
	public virtual bool SetAnim (string animName) {
		if (animName == null || animName.Length == 0) {
			Debug.LogError("Character.SetAnim(null or \"\")");
			return false;
		}
		GameObject charObject = GetGameObject();
		if (charObject) {
			charObject.animation.CrossFade(animName);
			charObject.animation[animName].wrapMode = WrapMode.Loop;
			return true;
		} else return false;
	}
	public virtual void Main () {}
}
[Serializable]
public class CharacterAttributes : GirlAttributes {
	public CharacterAttributes () {}
	public virtual void Main () {}
}
[Serializable]
public class CharacterTest : MonoBehaviour {
	private float m_Time;
	private Character m_Character;
	public virtual void Start () {
		m_Time = 0;
		m_Character = null;
		FreeCamera.Initialise(Camera.main);
	}
	/// <summary>
	/// Timeline: nothing runs before 1 second; between 1 and 20 seconds a character is created once
	/// and updated every frame. From 20 seconds on it is shut down, and since m_Time keeps growing
	/// it stays gone.
	/// </summary>
	public virtual void Update () {
		m_Time += Time.deltaTime;
		if (m_Time < 1) return;
		else if (m_Time >= 20) {
			if (m_Character != null) {
				m_Character.Shutdown();
				m_Character = null;
			}
		} else if (m_Character == null) {
			// useUnderwear comes from MotorTasks.UseLingerie, and deleteUnusedMeshes takes the
			// default of true.
			m_Character = new Character(new CharacterAttributes(), MotorTasks.UseLingerie);
		}
		if (m_Character != null) {
			Debug.Log("Updating character");
			m_Character.Update();
			FreeCamera.SetTargetGameObject(m_Character.GetGameObject());
			FreeCamera.Update();
		}
	}
	public virtual void Main () {}
}
[Serializable]
public class CharacterEditor : MonoBehaviour {
	private Character m_Character;
	private FixedCamera m_EditorCamera;
	private UIControl_TextButton m_ItemButton;
	private UIControl_TextButton m_TypeButton;
	private UIControl_Button m_DoneButton;
	/// <summary>
	/// Index 0 to 9 into the editable items listed in CycleItem.
	/// </summary>
	private int m_CurrentItem;
	/// <summary>
	/// These colour indices start at 0 in every editor session, so the type label counts from
	/// there, not from any saved colour.
	/// </summary>
	private int m_HairColourIndex;
	private int m_SkinColourIndex;
	private int m_TopColourIndex;
	private int m_PantsColourIndex;
	
	public CharacterEditor () {
		m_EditorCamera = new FixedCamera();
		m_CurrentItem = 1;
	}
	
	/// <summary>
	/// Reset to SCENE_GAME after each Done click, so a value set by other code is used for one load
	/// only.
	/// </summary>
	public static int s_NextLevel = Loader.SCENE_GAME;
	/// <summary>
	/// For each part i whose BodyPartLink_i value is j &gt;= 0, part j copies part i's mesh index.
	/// Example: BodyPartLink_0 = 8 makes part 8 follow part 0. The first call creates the character
	/// with deleteUnusedMeshes false; later calls refresh its skins and schedule re-tinting.
	/// </summary>
	public virtual void ReloadCharacter () {
		for (int i = 0; i < Config.GetInt("BodyPartCount"); i++) {
			int index = Config.GetInt("BodyPartLink_" + i);
			if (index > -1) GirlAttributes.SetMeshIndex(index, GirlAttributes.GetMeshIndex(i));
		}
		if (m_Character == null) {
			m_Character = new Character(new CharacterAttributes(), false, false);
			m_Character.SetAnim("selection_00");
		} else {
			m_Character.UpdateSkins();
			m_Character.UglyTintHack();
		}
	}
	public virtual void Start () {
		// Must run first, because FreeCamera is aimed at the character's object two lines below.
		ReloadCharacter();
		FreeCamera.Initialise(Camera.main);
		FreeCamera.SetTargetGameObject(m_Character.GetGameObject());
		FixedCamera.Initialise();
		
		UISystem.Initialise();
		m_ItemButton = (UIControl_TextButton)UIControlFactory.Instance().CreateControl("Editor_Item_Button");
		m_TypeButton = (UIControl_TextButton)UIControlFactory.Instance().CreateControl("Editor_Type_Button");
		m_DoneButton = (UIControl_Button)UIControlFactory.Instance().CreateControl("Editor_Done_Button");
		UISystem.AddControl(m_ItemButton);
		UISystem.AddControl(m_TypeButton);
		UISystem.AddControl(m_DoneButton);
		// With an amount of 0, these calls only set the button labels and camera position; for a
		// body-part item, CycleType(0) also reloads the character.
		CycleItem(0);
		CycleType(0);
	}
	public virtual void Update () {
		AdManager.Update();
		if (m_Character != null) m_Character.Update();
		FixedCamera.Update();
		
		// Moving to the next item refreshes the type label through CycleType(0).
		if (m_ItemButton.Clicked()) {
			CycleItem(1);
			CycleType(0);
		}
		if (m_TypeButton.Clicked()) CycleType(1);
		// Done stays disabled while the name is empty. Once clicked, Update returns before
		// UISystem.Update runs.
		if (GirlAttributes.GetString("Name") == string.Empty || GirlAttributes.GetString("Name").Length == 0) m_DoneButton.SetEnabled(false);
		else {
			m_DoneButton.SetEnabled(true);
			if (m_DoneButton.Clicked()) {
				Loader.DoLoad(s_NextLevel, true); 
				s_NextLevel = Loader.SCENE_GAME;
				return;
			}
		}
		
		UISystem.Update();
	}
	public virtual void OnDisable () { 
		UISystem.Shutdown();
		CharacterColourSelector.ReleaseMemory();
	}
	/// <summary>
	/// Wraps the index into the range 0 to 9. Example: 9 + 1 gives 0, and 0 - 1 is raised to 9 by
	/// the while loop.
	/// </summary>
	public virtual void CycleItem (int i) {
		int items = 10;
		m_CurrentItem += i;
		if (m_CurrentItem >= items) m_CurrentItem = 0;
		while (m_CurrentItem < 0) m_CurrentItem += items;
		switch (m_CurrentItem) {
			case 0: { 
				m_ItemButton.SetText("Race");
				FixedCamera.SetTargetPosition(FixedCamera.POS_FULLBODY);
				break;
			}
			case 1: {
				m_ItemButton.SetText("Hair"); 
				FixedCamera.SetTargetPosition(FixedCamera.POS_HEAD);
				break;
			}
			case 2: { 
				m_ItemButton.SetText("Hair color");
				FixedCamera.SetTargetPosition(FixedCamera.POS_HEAD);
				break;
			}
			case 3: { 
				m_ItemButton.SetText("Head");
				FixedCamera.SetTargetPosition(FixedCamera.POS_HEAD);
				break;
			}
			case 4: { 
				m_ItemButton.SetText("Skin color");
				FixedCamera.SetTargetPosition(FixedCamera.POS_FULLBODY);
				break;
			}
			case 5: { 
				m_ItemButton.SetText("Top");
				FixedCamera.SetTargetPosition(FixedCamera.POS_CHEST);
				break;
			}
			case 6: { 
				m_ItemButton.SetText("Top color");
				FixedCamera.SetTargetPosition(FixedCamera.POS_CHEST);
				break;
			}
			case 7: { 
				m_ItemButton.SetText("Pants"); 
				FixedCamera.SetTargetPosition(FixedCamera.POS_LEGS);
				break;
			}
			case 8: { 
				m_ItemButton.SetText("Pants color"); 
				FixedCamera.SetTargetPosition(FixedCamera.POS_LEGS);
				break;
			}
			case 9: { 
				m_ItemButton.SetText("Shoes");
				FixedCamera.SetTargetPosition(FixedCamera.POS_SHOES);
				break;
			}
		}
	}
	/// <summary>
	/// Items map to body parts 0, 1, 2, 4 and 6 or to the four colour types. An amount of 0 only
	/// refreshes the label, plus a reload for body-part items.
	/// </summary>
	public virtual void CycleType (int amount) {
		switch (m_CurrentItem) {
			case 0: { CycleRace(amount); break; }
			case 1: { CycleBodyPart(0, amount); break; }
			case 2: { CycleColour("HairColour", amount); break; }
			case 3: { CycleBodyPart(1, amount); break; }
			case 4: { CycleColour("SkinColour", amount); break; }
			case 5: { CycleBodyPart(2, amount); break; }
			case 6: { CycleColour("ClothesColour", amount); break; }
			case 7: { CycleBodyPart(4, amount); break; }
			case 8: { CycleColour("LowerClothesColour", amount); break; }
			case 9: { CycleBodyPart(6, amount); break; }
		}
	}
	/// <summary>
	/// The new index is stored first and wrapped afterwards. When BodyPartUseBuild_&lt;part&gt; is
	/// 1, the count comes from a build-specific key, for example BuildIndex 2 and part 4 give
	/// "BodyPartCount_2_4". With a count of 3, index 3 wraps to 0 and -1 wraps to 2. The label
	/// shows the index 1-based.
	/// </summary>
	public virtual void CycleBodyPart (int BodyPartIndex, int amount) {
		int index = GirlAttributes.GetMeshIndex(BodyPartIndex) + amount;
		GirlAttributes.SetMeshIndex(BodyPartIndex, index);
		int bodyPartCount = -1;
		if (Config.GetInt("BodyPartUseBuild_" + BodyPartIndex) == 1) {
			string countKey = "BodyPartCount_" + GirlAttributes.GetInt("BuildIndex") + "_" + BodyPartIndex;
			bodyPartCount = Config.GetInt(countKey);
		}
		else bodyPartCount = Config.GetInt("BodyPartCount_" + BodyPartIndex);
		if (GirlAttributes.GetMeshIndex(BodyPartIndex) >= bodyPartCount) GirlAttributes.SetMeshIndex(BodyPartIndex, 0);
		if (GirlAttributes.GetMeshIndex(BodyPartIndex) < 0) GirlAttributes.SetMeshIndex(BodyPartIndex, (bodyPartCount-1));
		ReloadCharacter();
		m_TypeButton.SetText("Type: " + (GirlAttributes.GetMeshIndex(BodyPartIndex)+1));
	}
	/// <summary>
	/// Any non-zero amount toggles the zombie flag, whatever its sign.
	/// </summary>
	public virtual void CycleRace (int amount) {
		if (amount != 0) {
			GirlAttributes.SetUseZVirus(!GirlAttributes.GetUseZVirus());
			ReloadCharacter();
		}
		m_TypeButton.SetText((GirlAttributes.GetUseZVirus()) ? "Zombie" : "Human");
	}
	/// <summary>
	/// Steps the stored index for the type and wraps it against the selector's colour count.
	/// Example: with 5 colours, index 4 plus 1 gives 0. The chosen colour is saved to GirlAttribTmp
	/// under the type's key and the character is reloaded. An unknown type logs an error and uses
	/// index 0.
	/// </summary>
	public virtual void CycleColour (string type, int amount) {
		int index = 0;
		if (type == "HairColour") index = m_HairColourIndex;
		else if (type == "SkinColour") index = m_SkinColourIndex;
		else if (type == "ClothesColour") index = m_TopColourIndex;
		else if (type == "LowerClothesColour") index = m_PantsColourIndex;
		else Debug.LogError("Invalid colour type.");
		if (amount != 0) {
			int colours = CharacterColourSelector.CountColours(type);
			index += amount;
			if (index >= colours) index = 0;
			if (index < 0) index = colours - 1;
			Color col = CharacterColourSelector.GetColourByIndex(type, index);
			if (type == "HairColour") {
				GirlAttribTmp.SaveCol("HairColorRGB", col);
				m_HairColourIndex = index;
			} else if (type == "SkinColour") {
				GirlAttribTmp.SaveCol("SkinColorRGB", col);
				m_SkinColourIndex = index;
			} else if (type == "ClothesColour") {
				GirlAttribTmp.SaveCol("ClothesColorRGB", col);
				m_TopColourIndex = index;
			} else if (type == "LowerClothesColour") {
				GirlAttribTmp.SaveCol("LowerClothesColorRGB", col);
				m_PantsColourIndex = index;
			} else Debug.LogError("Invalid colour type.");
			ReloadCharacter();
		}
		m_TypeButton.SetText("Type: " + (index + 1));
	}
	public virtual void OnGUI () { 
		// Name text box
		Rect rect = new Rect();
		if (Build.UseHighResHUD()) rect = new RelRect(-168, -195, 100, 30).GetRect();
		else rect = new RelRect(5, 10, 100, 30).GetRect();
		// The name is limited to 15 characters and written back on every GUI event, so the Done
		// check in Update sees the latest text.
		GirlAttributes.SetString("Name", GUI.TextField(rect, GirlAttributes.GetString("Name"), 15));
	}
	public virtual void Main () {}
}
[Serializable]
public class CutsceneHud : MonoBehaviour {
	public virtual void OnGUI () { }
	public virtual void Main () { }
}
[Serializable]
public class CutsceneManager : MonoBehaviour {
	/// <summary>
	/// Passes the cutscene text to UITasks.TextToAccept. Names longer than 8 characters that start
	/// with "Specific" load from the specific folder, everything else from shared. Example:
	/// "SpecificIntro" loads "specific/textures/cutscene_images/SpecificIntro", while a name of
	/// exactly "Specific" goes to shared.
	/// </summary>
	public virtual void Start () {
		UITasks.TextToAccept = MotorTasks.CutsceneText;
		ImageScroller imageScroller = (ImageScroller)gameObject.GetComponent(typeof(ImageScroller));
		if (imageScroller != null) {
			string folder = null;
			if (MotorTasks.CutsceneImageName != null && MotorTasks.CutsceneImageName.Length > 8 && MotorTasks.CutsceneImageName.Substring(0,8) == "Specific") folder = "specific";
			else folder = "shared";
			string path = folder + "/textures/cutscene_images/" + MotorTasks.CutsceneImageName;
			imageScroller.texture = (Texture2D)Resources.Load(path);
			if (imageScroller.texture == null) Debug.LogError("Failed to load image: " + path);
		} else Debug.LogError("Cutscene error: could not find ImageScroller component.");
	}
	public virtual void Update () {
		// Polls every frame. Once the text is null, it clears the cutscene fields and music state,
		// then loads the game scene.
		if (UITasks.TextToAccept == null) {
			MotorTasks.CutsceneImageName = null;
			MotorTasks.CutsceneText = null;
			MusicJukebox.ClearPlayedInitialMusic();
			LoaderBackgroundImage.SetUseSpecificNextTime();
			Loader.DoLoad(Loader.SCENE_GAME);
		}
	}
	public virtual void Main () {}
}
[Serializable]
public class ImageScroller : MonoBehaviour {
	public Texture2D texture;
	private float m_Currx;
	private int m_Direction = 1;
	/// <summary>
	/// Stretches the texture over the whole screen, then draws the text dialog on top of it.
	/// </summary>
	public virtual void OnGUI () {
		if (texture != null) {
			Rect r = new Rect(0, 0, Screen.width, Screen.height);
			GUI.DrawTexture(r, texture);
		}
		TextDialog.DoGUI();
	}
	public virtual void Main () {}
}
