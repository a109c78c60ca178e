/*
 * Builds a ribbon mesh of quads along m_Points and draws it in every LateUpdate with lineMaterial,
 * on this object's layer. LateUpdate calls isChanged, which watches for a camera rotation change
 * and a change in the summed point coordinates, and then rebuilds through Build. Build swaps in a
 * fresh Mesh. DrawLine then walks the points, MakeQuad turns each segment into four local-space
 * corners, and AddLine appends them to the mesh. The three-point MakeQuad stores its end edge in
 * m_previousQuad, and the next quad starts from that edge, so neighbouring quads share corners at
 * each joint.
 */
using UnityEngine;
using System;



public class GRLineRenderer : MonoBehaviour
{
    public Camera cam;
    public Material lineMaterial;
    public float lineSize = 0.2f;
    public bool m_IsBillboarding = true;
    public bool m_IsUpdateOnCamera = true;
    public bool UpdateOnChange = true;
    /// <summary>
    /// World-space points. MakeQuad converts each corner to local space because DrawMesh applies
    /// localToWorldMatrix again.
    /// </summary>
    public Vector3[] m_Points;
    private Quaternion camRotHistory;
    private float m_checkSumHistory;
    private Mesh m_LineMesh;

    private Vector3[] m_previousQuad = new Vector3[2];

    private Action<int, int, int, int> sadad;

    void Awake()
    {
        // Inspector points are replaced with an empty array, so the first mesh is empty. A line
        // appears once new points change the coordinate sum or the camera turns.
        m_Points = new Vector3[0];
        Build();
    }

    void LateUpdate()
    {
        if (isChanged())
            Build();

        Graphics.DrawMesh(m_LineMesh, transform.localToWorldMatrix, lineMaterial, gameObject.layer);
    }

    /// <summary>
    /// A new Mesh is made on each rebuild; the old one is destroyed.
    /// </summary>
    void Build()
    {
        Debug.Log("Build New Line");
        if (m_LineMesh != null)
            Destroy(m_LineMesh);
        m_LineMesh = new Mesh();
        DrawLine();
    }

    bool isChanged()
    {
        bool returnValue = false;
        // The rotation history is refreshed on every call, so only a rotation that differs from
        // the previous frame triggers a rebuild. Moving the camera without turning it never does.
        if (m_IsUpdateOnCamera && cam.transform.rotation != camRotHistory)
        {
            returnValue = true;
        }
        camRotHistory = cam.transform.rotation;

        if (UpdateOnChange)
        {
            // Points (1,2,3) and (4,0,-1) sum to 9. Shifting one point by +1 in x and another by
            // -1 keeps 9, so no rebuild follows. The history starts at 0, so a first point set
            // that sums to 0 is missed as well.
            float checksum = GetPointSum();
            if (checksum != m_checkSumHistory)
            {
                returnValue = true;

            }
            m_checkSumHistory = checksum;
        }
        return returnValue;
    }

    void DrawLine()
    {
        // n points give n-1 quads. With four points, i=2 builds p0→p1 with square start corners,
        // i=3 builds p1→p2 from the stored edge, and i=4 builds p2→p3 from that edge with a square
        // end. Fewer than two points leave the mesh empty.
        int l_number = m_Points.Length;
        if (l_number >= 3)
        {
            for (int i = 2; i <= l_number; ++i)
            {
                Vector3[] l_quad;
                // draw for last segment
                if (i == l_number)
                {
                    l_quad = MakeQuad(m_Points[i - 2], m_Points[i - 1], lineSize, true);
                }
                else
                {
                    l_quad = MakeQuad(m_Points[i - 2], m_Points[i - 1], m_Points[i], lineSize, i == 2);
                }
                AddLine(m_LineMesh, l_quad, false);
            }
        }
        else if (l_number >= 2)
        {
            for (int i = 1; i < l_number; ++i)
            {
                Vector3[] l_quad = MakeQuad(m_Points[i - 1], m_Points[i], lineSize, false);
                AddLine(m_LineMesh, l_quad, false);
            }
        }
        else
        {
            print("not enough points to draw line");
        }
    }

    float GetPointSum()
    {
        float returnValue = 0f;
        for (int i = 0; i < m_Points.Length; ++i)
        {
            returnValue += m_Points[i].x + m_Points[i].y + m_Points[i].z;
        }
        return returnValue;
    }

    /// <summary>
    /// Corners 0 and 1 sit at s, and corners 2 and 3 sit at e, each w/2 to one side (0.1 when w is
    /// 0.2). This overload leaves m_previousQuad unchanged, so with checkPreviousQuad it starts
    /// from the edge the last three-point call stored.
    /// </summary>
    Vector3[] MakeQuad(Vector3 s, Vector3 e, float w, bool checkPreviousQuad = false)
    {
        Vector3[] q = new Vector3[4];

        Vector3 l_cross;
        if (m_IsBillboarding)
        {
            // The side direction is perpendicular to both the segment and the camera's forward
            // axis, so the width faces the view. A segment along the view direction gives a zero
            // cross product, Normalize leaves it zero, and the quad collapses to a line.
            l_cross = Vector3.Cross(cam.transform.forward, (e - s));
        }
        else
        {
            Vector3 v3 = Vector3.Cross(s, e);
            l_cross = Vector3.Cross(v3, e - s);
        }
        l_cross.Normalize();

        // if first line
        if (!checkPreviousQuad)
        {
            q[0] = transform.InverseTransformPoint(s + l_cross * (w / 2));
            q[1] = transform.InverseTransformPoint(s - l_cross * (w / 2));
        }
        else
        {
            q[0] = m_previousQuad[0];
            q[1] = m_previousQuad[1];
        }

        q[2] = transform.InverseTransformPoint(e + l_cross * (w / 2));
        q[3] = transform.InverseTransformPoint(e - l_cross * (w / 2));

        return q;
    }

    /// <summary>
    /// Builds the quad for s→m. Its end edge at m leans halfway between the sides of s→m and m→e,
    /// so the next quad can meet it without a gap.
    /// </summary>
    Vector3[] MakeQuad(Vector3 s, Vector3 m, Vector3 e, float w, bool firstLine = false)
    {
        Vector3[] q = new Vector3[4];

        Vector3 l_cross1, l_cross2;
        if (m_IsBillboarding)
        {
            l_cross1 = Vector3.Cross(cam.transform.forward, (m - s));
            l_cross2 = Vector3.Cross(cam.transform.forward, (e - m));
        }
        else
        {
            Vector3 v3 = Vector3.Cross(s, m);
            l_cross1 = Vector3.Cross(v3, m - s);

            v3 = Vector3.Cross(m, e);
            l_cross2 = Vector3.Cross(v3, e - m);
        }

        // Take a run along +x, then +y, with the camera facing +z. The sides are (0,1,0) and
        // (-1,0,0), and their normalized average is (-0.71,0.71,0). If the path doubles back, the
        // sides cancel and both joint corners land on m.
        Vector3 l_cross = (l_cross1.normalized + l_cross2.normalized) * 0.5f;
        // l_cross1 was only copied normalized for the average, so it is normalized here before the
        // first quad's start corners use it.
        l_cross1.Normalize();
        l_cross.Normalize();

        // if first line
        if (firstLine)
        {
            q[0] = transform.InverseTransformPoint(s + l_cross1 * (w / 2));
            q[1] = transform.InverseTransformPoint(s - l_cross1 * (w / 2));
        }
        else
        {
            q[0] = m_previousQuad[0];
            q[1] = m_previousQuad[1];
        }

        q[2] = transform.InverseTransformPoint(m + l_cross * (w / 2));
        q[3] = transform.InverseTransformPoint(m - l_cross * (w / 2));

        // update previous buffer
        m_previousQuad[0] = q[2];
        m_previousQuad[1] = q[3];

        return q;
    }

    /// <summary>
    /// Copies the mesh arrays, grows them by 4 vertices, 4 UVs and 6 indices, fills the new tail
    /// and writes everything back. With tmp true on a non-empty mesh it overwrites the last quad
    /// instead. Every call in this class passes false.
    /// </summary>
    static void AddLine(Mesh i_mesh, Vector3[] quad, bool tmp)
    {
        Vector2[] newUV = i_mesh.uv;
        Vector3[] newVert = i_mesh.vertices;
        int[] newTri = i_mesh.triangles;

        int newUVSize = i_mesh.uv.Length;
        int newVertSize = i_mesh.vertices.Length;
        int newTriSize = i_mesh.triangles.Length;

        if (!tmp || newUVSize == 0)
        {
            newUV = resizeArray<Vector2>(newUV, 4);
        }
        else
        {
            newUVSize -= 4;
        }

        if (!tmp || newVertSize == 0)
        {
            newVert = resizeArray<Vector3>(newVert, 4);
        }
        else
        {
            newVertSize -= 4;
        }

        if (!tmp || newTriSize == 0)
        {
            newTri = resizeArray<int>(newTri, 6);
        }
        else
        {
            newTriSize -= 6;
        }

        fillArray<Vector2>(newUV, newUVSize,
                new Vector2[] {
					new Vector2 (0.999f, 0.001f),
					new Vector2 (0.999f, 0.999f),
					new Vector2 (0.001f, 0.001f),
					new Vector2 (0.001f, 0.999f)
				});

        fillArray<Vector3>(newVert, newVertSize,
                new Vector3[] {
					quad [0], quad [1],
					quad [2], quad [3]
				});

        // For the second quad, v is 4, so the triangles are 4,5,6 and 6,5,7, written from index 6.
        fillArray<int>(newTri, newTriSize,
                new int[] {
					newVertSize, newVertSize +1,
					newVertSize +2, newVertSize +1,
					newVertSize +3, newVertSize +2
				});

        // Vertices go in before triangles because Unity rejects triangle indices past the current
        // vertex count.
        i_mesh.vertices = newVert;
        i_mesh.uv = newUV;
        i_mesh.triangles = newTri;
        i_mesh.RecalculateBounds();
    }
    /// <summary>
    /// Returns a copy with i_count default slots added at the end.
    /// </summary>
    static T[] resizeArray<T>(T[] i_OldArray, int i_count)
    {
        T[] returnObj = new T[i_OldArray.Length + i_count];
        for (int i = 0; i < i_OldArray.Length; ++i)
        {
            returnObj[i] = i_OldArray[i];
        }
        return returnObj;
    }
    /// <summary>
    /// Throws if i_index plus the new values runs past the end of i_OldArray.
    /// </summary>
    static void fillArray<T>(T[] i_OldArray, int i_index, params T[] i_NewArray)
    {
        for (int i = 0; i < i_NewArray.Length; ++i)
        {
            i_OldArray[i_index + i] = i_NewArray[i];
        }
    }
}
