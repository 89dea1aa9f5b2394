/*
 * Pushes its Rigidbody2D to the right with an impulse of 100 at start. Draw traces a mesh
 * collider's vertices as debug lines.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class test : MonoBehaviour
{
    [SerializeField] List<UnityEvent> events;

    MeshCollider meshCollider;
    Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.AddForce(Vector2.right * 100, ForceMode2D.Impulse);
    }
    private void Update()
    {

    }
    void Draw()
    {
        var verticles = meshCollider.sharedMesh.vertices;

        var v = transform.TransformPoint(verticles[0]);
        int count = 0;
        for (int i = 1; i < verticles.Length; i++)
        {
            if (count == 3)
            {
                v = transform.TransformPoint(verticles[i]);
                count = 0;
                continue;
            }
            Debug.DrawLine(v, transform.TransformPoint(verticles[i]), Color.white, 1000000f, false);
            count++;
            Debug.Log(transform.TransformPoint(verticles[i]));
        }
    }

    public virtual void Mytest()
    {

    }
}
