/*
 * Copies a mesh's vertices into a PolygonCollider2D, treating every four consecutive vertices as
 * one four-point path. Start sizes the collider to one path per complete group of four. Update
 * then rewrites every path each frame from the current vertices, drawing and logging each vertex
 * as it goes.
 */
using UnityEngine;

public class ColliderConverter : MonoBehaviour
{
    Mesh mesh;
    PolygonCollider2D polygon;
    // Start is called before the first frame update
    void Start()
    {
        mesh = GetComponent<MeshFilter>().mesh;
        polygon = GetComponent<PolygonCollider2D>();
        DrawCollider();
    }

    // Update is called once per frame
    void Update()
    {
        SetCollider();
    }

    void DrawCollider()
    {
        var verts = mesh.vertices;
        int i = 0,j=0;
        foreach (var item in verts)
        {
            Debug.DrawLine(transform.position, transform.TransformPoint(item), Color.green, 0.01f, false);
            Debug.Log(transform.TransformPoint(item));
            i++;
            if(i == 4)
            {
                i = 0;
                j++;
            }
        }
        // Vertices left over after the last full group of four add no path: eight vertices give
        // two paths, and ten also give two.
        polygon.pathCount = j;

    }

    void SetCollider()
    {
        var verts = mesh.vertices;
        int i = 0, j = 0;
        Vector2[] buffer = new Vector2[4];
        foreach (var item in verts)
        {
            Debug.DrawLine(transform.position, transform.TransformPoint(item), Color.blue,0.01f, false);
            Debug.Log(transform.TransformPoint(item));
            buffer[i] = item;
            i++;
            if (i == 4)
            {
                i = 0;
                // The first two vertices of each group are swapped, so mesh order 0,1,2,3 becomes
                // path order 1,0,2,3; the z of each vertex was dropped when it was stored in the
                // Vector2 buffer.
                Vector2[] paths = new Vector2[4] {buffer [1], buffer [0], buffer [2], buffer [3] };
                polygon.SetPath(j,paths);
                j++;
            }
        }
    }
}
