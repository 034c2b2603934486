using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Groups controls sharing one texture into a single mesh on its own GameObject, rebuilt only after
/// a content change and placed just in front of the main camera every update.
/// </summary>
[System.Serializable]
public class UISystemControlGroup
{
	private string m_TextureName;
	private Material m_Material;
	private List<UIControl> m_Controls = new List<UIControl>();
	private bool m_ContentsChanged = true;
	private GameObject m_GameObject;
	private Mesh m_Mesh;
	
	public UISystemControlGroup(string TexName)
	{
		// An empty or null name only logs an error; the name is still stored and LoadMaterial will
		// later fail to find a texture.
		if(TexName == null || TexName == string.Empty)
			Debug.LogError("Invalid material name.");
		
		m_TextureName = TexName;	
	}
	
	public virtual string GetTextureName()
	{
		return m_TextureName;	
	}
	
	public virtual void AddControl(UIControl el)
	{
		if(el != null)
		{
			m_Controls.Add(el);
			// Marks the mesh dirty so the next Update rebuilds it with the new control.
			NotifyContentsChanged();
		}
		else
		{
			Debug.LogError("UISystemMesh.Add: Attempting to add a null element");
		}
	}
	
	public virtual bool RemoveControl(UIControl el)
	{
		for(int i = 0; i < m_Controls.Count; ++i)
		{
			if(m_Controls[i] == el)
			{
				// OnRemove runs before the control leaves the list; only the first matching entry
				// is removed.
				NotifyContentsChanged();
				UIControl remControl = m_Controls[i];
				remControl.OnRemove();
				m_Controls.RemoveAt(i);
				return true;
			}
		}
		return false;
	}
	
	public virtual bool IsControlAdded(UIControl el)
	{
		for(int i = 0; i < m_Controls.Count; ++i)
		{
			if(m_Controls[i] == el)
				return true;
		}
		return false;
	}
	
	public virtual void RemoveAllControls()
	{
		for(int i = 0; i < m_Controls.Count; ++i)
		{
			UIControl remControl = m_Controls[i];
			remControl.OnRemove();
		}
		
		// The list is replaced rather than cleared after every control has had OnRemove called.
		m_Controls = new List<UIControl>();
		NotifyContentsChanged();
	}
	
	public virtual UIControl GetControlByName(string name)
	{
		for(int i = 0; i < m_Controls.Count; ++i)
		{
			UIControl el = m_Controls[i];
			if(el.GetName() == name)
			{
				return el;
			}
		}
		
		return null;
	}
	
	public virtual bool IsEmpty()
	{
		return m_Controls.Count == 0;
	}

	public virtual void Update()
	{
		// The GameObject is created lazily on the first Update, so a "__custom" texture can be
		// taken from the first control already added.
		if(m_GameObject == null)
			InitGameObjects();
		
		for(int i = 0; i < m_Controls.Count; ++i)
		{
			UIControl el = m_Controls[i];
			// Hidden controls are not updated, and BuildMesh also leaves them out of the mesh.
			if(el.IsVisible())
				el.Update();
		}
		
		if(m_ContentsChanged)
			BuildMesh();
		
		UpdateTransform();
	}
	
	public virtual void Shutdown()
	{
		RemoveAllControls();
		if(m_GameObject != null)
		{
			// The mesh belongs to the destroyed GameObject, so both references are dropped
			// together and a later Update builds new ones.
			GameObject.Destroy(m_GameObject);
			m_GameObject = null;
			m_Mesh = null;
		}
		if(m_Material != null)
			Material.Destroy(m_Material);
		m_Material = null;
	}
	
	public virtual int GetControlCount()
	{
		return m_Controls.Count;
	}
	
	public virtual void NotifyContentsChanged()
	{
		m_ContentsChanged = true;
	}
	
	/* Private */
	
	public virtual void Initialise()
	{
		
	}
	
	private string GameObjectName()
	{
		return "UISystem:" + GetTextureName();
	}
	
	private void InitGameObjects()
	{
		m_GameObject = new GameObject(GameObjectName());
		m_GameObject.AddComponent("MeshFilter");
		m_GameObject.AddComponent("MeshRenderer");
		MeshFilter mf = (MeshFilter)m_GameObject.GetComponent(typeof(MeshFilter));
		MeshRenderer mr = (MeshRenderer)m_GameObject.GetComponent(typeof(MeshRenderer));
		LoadMaterial();
		mr.renderer.material = m_Material;
		m_Mesh = mf.mesh;
	}
	
	/// <summary>
	/// Corner index c is 0 top left, 1 top right, 2 bottom left, 3 bottom right; any other value
	/// leaves x and y at zero before the shift. Result is in units of the screen size, e.g. x 160
	/// on a 320 wide screen gives 0.5, then 0 after centring.
	/// </summary>
	private Vector3 GetAbsoluteCoordinates(UIControl q, int c, float z)
	{
		/* 
		 * Input coordinates assume 0,0 is 
		 * the top left of the screen.
		 * We need 0,0 to be the centre of the screen.
		 */

		Vector3 result = new Vector3();
		float InputWidth = Screen.width;
		float InputHeight = Screen.height;
		Rect dimensions = q.Dimensions();
		
		// Calculate coordinates in screen space
		// 
		// SS - Screen Space
		// DD - Control Dimensions
		// C  - Centre of screen
		// T  - Top left coordinate of screen
		// B  - Bottom right coordinate of screen
		
		/*
					T	 SS->		DD
					
					+------+		
					|		 C X----->
					|		  |  8
					|		  |
				 Y v|	  	  v  
					+-------B
					+-------B
		 */

		switch(c)
		{
		case 0: // Top left
			result.x = dimensions.x / InputWidth;
			result.y = dimensions.y / InputHeight;
			break;
		case 1: // Top right
			result.x = (dimensions.x + dimensions.width) / InputWidth;
			result.y = dimensions.y / InputHeight;
			break;
		case 2: // Bottom Left
			result.x = dimensions.x / InputWidth;
			result.y = (dimensions.y + dimensions.height) / InputHeight;
			break;
		case 3: // Bottom right
			result.x = (dimensions.x + dimensions.width) / InputWidth;
			result.y = (dimensions.y + dimensions.height) / InputHeight;
			break;
		}
		
		// Now calculate coordinates in screenspace
 		// We want 0,0 to be the centre of the screen	
		// Also invert the y coordinates
		result.x -= 0.5f;
		// Screen pixel y grows downward while mesh y grows upward.
		result.y = 1 - result.y;
		result.y -= 0.5f;
		
		// Finally apply the z offset and offset
		// the coordinates based on the z value
		if(z == 0)
			result.z = 0;
		else
		{
			result.z = 0;
			float angle = (Camera.main.fov * Mathf.PI) / 180;
			float ob = Mathf.Sin(angle);
			float oa = Camera.main.near;
			// calculate height of triangle at our new z point
			float og = (ob * (oa + z)) / (ob * oa);
			result *= og; // scale coords
			result.z = z;
		}
		
		return result;
	}
	
	private void BuildMesh()
	{		
		List<Vector3> vertexList = new List<Vector3>();
		List<Vector2> uvList = new List<Vector2>();
		List<int> triangleList = new List<int>();
		
		for(int i = 0; i < m_Controls.Count; ++i)
		{
			UIControl q = m_Controls[i];
			
			if(!q.IsVisible())
				continue;
			
			// add vertices
			// base index determines which point in our arrays
			// we are currently processing
			int base_index = vertexList.Count;
			float zOffset = q.GetZOffset();
			// top left
			
			Vector3 tl = GetAbsoluteCoordinates(q, 0, zOffset);
			Vector3 tr = GetAbsoluteCoordinates(q, 1, zOffset);
			Vector3 bl = GetAbsoluteCoordinates(q, 2, zOffset);
			Vector3 br = GetAbsoluteCoordinates(q, 3, zOffset);

			// add vertex coords in top left bottom right order
			vertexList.Add(tl);
			vertexList.Add(tr);
			vertexList.Add(bl);
			vertexList.Add(br);
			
			uvList.Add(q.GetTopLeftUV());
			uvList.Add(q.GetTopRightUV());
			uvList.Add(q.GetBottomLeftUV());
			uvList.Add(q.GetBottomRightUV());
			
			// In clockwise order from top left
			// NB It appears we need to go in anticlockwise order
			
			// First faceted triangle
			triangleList.Add(base_index + 0); // tl
			triangleList.Add(base_index + 1);  // tr
			triangleList.Add(base_index + 2);  // bl
			
			// second faceted triangle
			triangleList.Add(base_index + 1);  // tr
			triangleList.Add(base_index + 3);  // br
			triangleList.Add(base_index + 2);  // bl
		}
		
		// Clear must come before the new arrays, or assigning vertices that do not match the old
		// triangles is rejected.
		m_Mesh.Clear();
		m_Mesh.vertices = vertexList.ToArray();
		m_Mesh.uv  = uvList.ToArray();
		m_Mesh.triangles = triangleList.ToArray();
		
		Color[] cols = new Color[vertexList.Count];
		for(int i = 0; i < vertexList.Count; ++i)
		{
			// All vertices are white, so the texture colour is drawn unchanged.
			cols[i] = Color.white;
		}
		m_Mesh.colors = cols;
		
		m_Mesh.RecalculateBounds();
		
		m_ContentsChanged = false;
	}
	
	/// <summary>
	/// With alpha half the vertical fov, sqrt((n/cos a)^2 - n^2) is n*tan(a); the result is the
	/// visible height at distance n, e.g. fov 60 and n 1 gives about 1.155.
	/// </summary>
	private float MeshHeight(float n)
	{
		// fov is the vertical field of view
		float alpha = (Camera.main.fov / 360) * Mathf.PI;
		float hypotenuse = n / Mathf.Cos(alpha);
		float halfHeight = Mathf.Sqrt((hypotenuse*hypotenuse) - (n*n));
		return halfHeight*2.0f;
	}

	private void UpdateTransform()
	{
		if(m_GameObject != null)
		{
			Transform t = Camera.main.transform;
			// The small extra distance keeps the mesh just beyond the near clip plane so it is not
			// clipped.
			float near = Camera.main.near + 0.00001f;
			// NB Remember to apply the rotation BEFORE we apply the position!		
			m_GameObject.transform.position = t.position + (t.rotation * new Vector3(0,0,near));
			m_GameObject.transform.localRotation = t.rotation;

			float height = MeshHeight(near);
			float screen_width = Screen.width;
			float screen_height = Screen.height;
			float ratio = screen_width / screen_height;
			float width = height * ratio;

			Vector3 vScale = new Vector3(width, height, 1);
			// The rescale factor is applied on top of the full-screen size.
			if (Build.ShouldRescaleUI())
			{
				Vector2 scale = Build.GetUIScaleFactor();
				vScale.x *= scale.x;
				vScale.y *= scale.y;
			}
			m_GameObject.transform.localScale = vScale;
		}
	}
	
	private void LoadMaterial()
	{
		Shader s = (Shader)Resources.Load("shared/shaders/HUDShader");
		if(s != null)
		{
			Texture tex = null;
			// Names starting with "__custom" take the first control's texture and fall back to a
			// resource of the same name.
			if (m_TextureName.Length >= 8 && m_TextureName.Substring(0, 8) == "__custom" && m_Controls.Count > 0)
			{
				UIControl el = m_Controls[0];
				if(el != null && el.GetCustomTexture() != null)
					tex = el.GetCustomTexture();
			}

			if (tex == null)
				tex = (Texture)Resources.Load(m_TextureName);

			if(tex != null)
			{
				m_Material = new Material(s);
				m_Material.mainTexture = tex;
			}
			else
			{
				Debug.LogError("Error loading texture: " + m_TextureName);
			}
		}
		else
		{
			Debug.LogError("Error loading HUDShader");
		}

	}
}
