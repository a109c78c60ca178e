using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The board under the Draggables: turns the touch into a board point, and finds where a dropped
/// piece may lie. Pieces lie inside area (world x/y); a NonStackable piece keeps at least its
/// Rebounce away from the others. Place one on the board with its camera and area; without it
/// the main camera is used and the board has no edge.
/// </summary>
public class TouchBackground : MonoBehaviour
{
	public static TouchBackground instance;
	public Camera cam;
	public Rect area = new Rect(-5f, -5f, 10f, 10f);
	/// <summary>Sorting layer a piece is drawn on while it is held, above the others.</summary>
	public int topLayer;
	private static List<Draggable> nonStackables = new List<Draggable>();

	void Awake()
	{
		instance = this;
	}

	public static int TopLayer
	{
		get { return instance != null ? instance.topLayer : 0; }
	}

	public static void AddNonStackable(Draggable piece)
	{
		if(!nonStackables.Contains(piece)) nonStackables.Add(piece);
	}

	public static void RemoveNonStackable(Draggable piece)
	{
		nonStackables.Remove(piece);
	}

	/// <summary>
	/// The point under the touch at depth z.
	/// </summary>
	public static Vector3 WorldPoint(float z)
	{
		Camera c = instance != null && instance.cam != null ? instance.cam : Camera.main;
		Vector3 touch = Input.mousePosition;
		if(c == null) return new Vector3(touch.x, touch.y, z);
		Vector3 p = c.ScreenToWorldPoint(new Vector3(touch.x, touch.y, z - c.transform.position.z));
		return new Vector3(p.x, p.y, z);
	}

	/// <summary>
	/// Where a piece dropped at pos lies when it may lie on others: pos itself inside the board;
	/// off the board it bounces back in by rebounce (not past the middle), and unless silent the
	/// piece is told it went out of bounds.
	/// </summary>
	public static Vector3 ClosestMovableCanStack(Draggable piece, Vector3 pos, float rebounce, bool silent)
	{
		if(instance == null) return pos;
		Rect a = instance.area;
		if(a.Contains(new Vector2(pos.x, pos.y))) return pos;

		Vector2 edge = new Vector2(Mathf.Clamp(pos.x, a.xMin, a.xMax), Mathf.Clamp(pos.y, a.yMin, a.yMax));
		Vector2 back = a.center - edge;
		Vector2 spot = back.magnitude > rebounce ? edge + back.normalized * rebounce : a.center;
		if(!silent && piece != null) piece.OutOfBoundTrigger();
		return new Vector3(spot.x, spot.y, pos.z);
	}

	/// <summary>
	/// As ClosestMovableCanStack, then clear of the NonStackable pieces: when the spot is within
	/// rebounce of one, the nearest free spot is searched in rings rebounce apart, in the given
	/// number of directions; with none free on the board the piece goes back where it was.
	/// </summary>
	public static Vector3 ClosestMovableNonStack(Draggable piece, Vector3 pos, float rebounce, int directions, bool silent)
	{
		Vector3 spot = ClosestMovableCanStack(piece, pos, rebounce, silent);
		if(IsFree(piece, spot, rebounce) || rebounce <= 0f || directions < 1) return spot;

		float reach = instance != null ? Mathf.Max(instance.area.width, instance.area.height) : rebounce * 10f;
		for(float r = rebounce; r <= reach; r += rebounce)
		{
			for(int i = 0; i < directions; i++)
			{
				float angle = i * 2f * Mathf.PI / directions;
				Vector3 c = spot + new Vector3(Mathf.Cos(angle) * r, Mathf.Sin(angle) * r, 0f);
				if(OnBoard(c) && IsFree(piece, c, rebounce)) return c;
			}
		}
		return piece != null ? piece.transform.position : spot;
	}

	static bool OnBoard(Vector3 p)
	{
		return instance == null || instance.area.Contains(new Vector2(p.x, p.y));
	}

	static bool IsFree(Draggable piece, Vector3 p, float gap)
	{
		nonStackables.RemoveAll(d => d == null);
		foreach(Draggable other in nonStackables)
		{
			if(other == piece) continue;
			Vector3 o = other.transform.position;
			if(new Vector2(p.x - o.x, p.y - o.y).magnitude < gap) return false;
		}
		return true;
	}
}
