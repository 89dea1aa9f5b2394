using UnityEngine;

/// <summary>
/// Passes anything entering this trigger to the level rule's OnFall.
/// </summary>
public class FallTrigger : MonoBehaviour
{
    [SerializeField]
    DefaultLevelRule defaultLevelRule;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collider2D)
    {
        defaultLevelRule.OnFall(collider2D);
    }
}
