/*
 * Draws a flat band between two transforms as a four-vertex mesh, rebuilt every LateUpdate so it
 * follows the points after they move in Update.
 */
using UnityEngine;

public class AltalixDrawLine : MonoBehaviour {

    public Transform[] m_Point;
    public float m_LineSize;
    private Mesh m_mesh;

    
    // Use this for initialization
    void Start () {

        m_mesh = new Mesh();
        Vector2[] uv = new Vector2[] { new Vector2(0.001f, 0.001f),
                                        new Vector2(0.001f, 0.999f),
                                        new Vector2(0.999f, 0.001f),
                                        new Vector2(0.999f, 0.999f)};

        // Triangles 0-1-2 and 2-1-3 share the diagonal from vertex 1 to vertex 2 and together
        // cover the quad.
        int[] triangles = new int[] { 0, 1, 2, 2, 1, 3 };

        m_mesh.vertices = Getvertices(m_Point[0].localPosition, m_Point[1].localPosition, m_LineSize);
        m_mesh.uv = uv;
        m_mesh.triangles = triangles;

        m_mesh.RecalculateBounds();
        GetComponent<MeshFilter>().mesh = m_mesh;
    }

    void LateUpdate() {
        m_mesh.vertices = Getvertices(m_Point[0].localPosition, m_Point[1].localPosition, m_LineSize);
    }

    Vector3[] Getvertices(Vector3 i_start, Vector3 i_end, float i_size) {
        // Crossing the segment with Vector3.back gives a sideways vector in the XY plane. For
        // example, start (0,0,0), end (2,0,0) and size 0.5 give an offset of (0,0.5,0) and corners
        // at y ±0.5, so the band is twice m_LineSize wide. Equal points give a zero offset and a
        // collapsed band.
        Vector3 l_Direction = Vector3.Cross(i_end - i_start, Vector3.back);
        l_Direction = l_Direction.normalized * i_size;

        Vector3[] vertices = new Vector3[4];
        vertices[0] = i_start - l_Direction;
        vertices[1] = i_start + l_Direction;
        vertices[2] = i_end - l_Direction;
        vertices[3] = i_end + l_Direction;
        return vertices;
    }

    [ContextMenu("drawPayLine")]
    void dp()
    {
    }

    [ContextMenu("offPayLine")]
    void offpay()
    {
    }
}
