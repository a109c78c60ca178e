// Stand-in for NGUI's UIGrid and UITable: Reposition lays out the children in their order.
using System.Collections.Generic;
using UnityEngine;

/// <summary>What UIGrid and UITable share: lay out in Start, and again when repositionNow is set.</summary>
public abstract class UIWidgetContainer : MonoBehaviour {
	public bool hideInactive = true;
	public bool repositionNow = false;

	void Start() { Reposition(); }

	void Update() {
		if (repositionNow) {
			repositionNow = false;
			Reposition();
		}
	}

	public abstract void Reposition();
}

/// <summary>Fixed cells: the children in order, maxPerLine to a line (0: one line), from the grid's origin to the right and down.</summary>
public class UIGrid : UIWidgetContainer {
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	public override void Reposition() {
		List<Transform> list = UITable.GetChildList(transform, hideInactive);
		for (int i = 0; i < list.Count; i++) {
			int along = maxPerLine > 0 ? i % maxPerLine : i;
			int across = maxPerLine > 0 ? i / maxPerLine : 0;
			float z = list[i].localPosition.z;
			list[i].localPosition = new Vector3(along * cellWidth, -across * cellHeight, z);
		}
	}
}

/// <summary>
/// Cells sized by the children's widgets: columns children to a row (0: one row), each column as wide as its
/// widest child and each row as tall as its tallest, padding around each cell; rows go down.
/// </summary>
public class UITable : UIWidgetContainer {
	public int columns = 0;
	public Vector2 padding = Vector2.zero;

	/// <summary>The children in order, without the inactive ones when hideInactive.</summary>
	public static List<Transform> GetChildList(Transform parent, bool hideInactive) {
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < parent.childCount; i++) {
			Transform t = parent.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		return list;
	}

	public override void Reposition() {
		List<Transform> list = GetChildList(transform, hideInactive);
		int cols = columns > 0 ? columns : Mathf.Max(1, list.Count);
		int rows = (list.Count + cols - 1) / cols;
		float[] colWidth = new float[cols];
		float[] rowHeight = new float[rows];
		Vector2[] size = new Vector2[list.Count];
		for (int i = 0; i < list.Count; i++) {
			UIWidget w = list[i].GetComponent<UIWidget>();
			size[i] = w != null ? new Vector2(w.width, w.height) : Vector2.zero;
			colWidth[i % cols] = Mathf.Max(colWidth[i % cols], size[i].x);
			rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], size[i].y);
		}
		float y = 0f;
		for (int r = 0; r < rows; r++) {
			float x = 0f;
			for (int c = 0; c < cols && r * cols + c < list.Count; c++) {
				int i = r * cols + c;
				float cy = y + padding.y + size[i].y * 0.5f;
				list[i].localPosition = new Vector3(x + padding.x + size[i].x * 0.5f, -cy, list[i].localPosition.z);
				x += colWidth[c] + padding.x * 2f;
			}
			y += rowHeight[r] + padding.y * 2f;
		}
	}
}
