// Stand-in for Unity's assets and drawing parts (Texture2D, Sprite, Material, Mesh, MeshFilter, Renderer, SpriteRenderer, Camera, Graphics): plain data, no rendering.
//
// Not Unity: Graphics.drawn lists the DrawMesh calls of the last frame that drew.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Sprite : Object
	{
		// Local bounds in world units, centred on the pivot.
		public Bounds bounds { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			Sprite s = new Sprite();
			Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f);
			s.bounds = new Bounds(new Vector3((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y, 0f), size);
			return s;
		}
	}

	public class Material : Object
	{
	}

	// Setters check what Unity checks: a bad array logs Unity's error and leaves the mesh as it was.
	public class Mesh : Object
	{
		Vector3[] verts = new Vector3[0];
		Vector2[] uvs = new Vector2[0];
		int[] tris = new int[0];

		public Vector3[] vertices
		{
			get { return (Vector3[])verts.Clone(); }
			set
			{
				foreach (int i in tris)
					if (i >= value.Length) { Debug.LogError("Mesh.vertices is too small. The supplied vertex array has less vertices than are referenced by the triangles array."); return; }
				verts = (Vector3[])value.Clone();
			}
		}
		public Vector2[] uv
		{
			get { return (Vector2[])uvs.Clone(); }
			set
			{
				if (value.Length != 0 && value.Length != verts.Length) { Debug.LogError("Mesh.uv is out of bounds. The supplied array needs to be the same size as the Mesh.vertices array."); return; }
				uvs = (Vector2[])value.Clone();
			}
		}
		public int[] triangles
		{
			get { return (int[])tris.Clone(); }
			set
			{
				bool ok = value.Length % 3 == 0;
				foreach (int i in value) ok &= i >= 0 && i < verts.Length;
				if (!ok) { Debug.LogError("Failed setting triangles. Some indices are referencing out of bounds vertices."); return; }
				tris = (int[])value.Clone();
			}
		}


		public void RecalculateBounds() { }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public static class Graphics
	{
		public struct Draw
		{
			public Mesh mesh;
		}

		public static readonly List<Draw> drawn = new List<Draw>();
		static int drawFrame = -1;

		public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer)
		{
			if (drawFrame != Time.frameCount) { drawn.Clear(); drawFrame = Time.frameCount; }
			drawn.Add(new Draw { mesh = mesh });
		}
	}

	public class Renderer : Component
	{
		static readonly List<string> sortingLayers = new List<string> { "Default" };

		public bool enabled = true;
		public int sortingOrder;
		public int sortingLayerID;

		// Sorting layers are project settings in Unity; here a name gets an id the first time it is used.
		public string sortingLayerName
		{
			get { return sortingLayerID >= 0 && sortingLayerID < sortingLayers.Count ? sortingLayers[sortingLayerID] : ""; }
			set { if (!sortingLayers.Contains(value)) sortingLayers.Add(value); sortingLayerID = sortingLayers.IndexOf(value); }
		}

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;

		public override Bounds bounds
		{
			get
			{
				if (sprite == null) return base.bounds;
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position + Vector3.Scale(sprite.bounds.center, s), Vector3.Scale(sprite.bounds.size, s));
			}
		}
	}

	// Projection is plain math from the transform, the field of view (or orthographic size) and Screen's size.
	public class Camera : Behaviour
	{
		static readonly List<Camera> all = new List<Camera>();

		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;

		public Camera() { all.Add(this); }

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				all.RemoveAll(c => c == null);
				foreach (Camera c in all)
					if (c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}

		public float aspect { get { return Screen.width / (float)Screen.height; } }

		// Half the view's height at the given depth.
		float HalfHeight(float depth) { return orthographic ? orthographicSize : depth * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = HalfHeight(p.z);
			Vector3 l = new Vector3((p.x / Screen.width * 2f - 1f) * h * aspect, (p.y / Screen.height * 2f - 1f) * h, p.z);
			return transform.position + transform.rotation * l;
		}
	}
}
