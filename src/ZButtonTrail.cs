using UnityEngine;

public class ZButtonTrail : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Follows its parent's screen position, converted to world space, every frame.
        transform.position = Camera.main.ScreenToWorldPoint(transform.parent.position);
    }
}
