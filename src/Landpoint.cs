using UnityEngine;

/// <summary>
/// Marker that jumps to a random spot when the Piece enters it.
/// </summary>
public class Landpoint : MonoBehaviour
{
    [SerializeField]
    private DefaultLevelRule defaultLevelRule;
    [SerializeField]
    private float timeToLive;
    [SerializeField]
    private float timeToLand;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Begin()
    {

    }

    public void End()
    {

    }

    private void OnTriggerEnter2D(Collider2D collider2D)
    {
        if (collider2D.gameObject.layer == LayerMask.NameToLayer("Piece"))
        {
            // Random.Range for floats includes both ends, so x falls in -8..8 and y in -10..10.
            transform.position = new Vector2(Random.Range(-8f, 8f), Random.Range(-10f, 10f));          
        }
    }
}
