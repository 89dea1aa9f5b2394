using UnityEngine;

/// <summary>
/// Sends the object's world position to the first material every frame.
/// </summary>
public class CutEffect : MonoBehaviour
{
    Renderer renderer;
    // Start is called before the first frame update
    void Start()
    {
        renderer = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Renderer.materials makes per-renderer material copies.
        renderer.materials[0].SetVector("_ObjectPos", transform.position);
    }
}
