using UnityEngine;

/// <summary>
/// Piece zone that, while anything stays inside its trigger, asks the parent Piece to start its
/// alert every physics step.
/// </summary>
public class AlertArea : MonoBehaviour
{
    [SerializeField]
    protected float alertSpeed = 1f;
    [SerializeField]
    protected Color alertColor = Color.yellow;
    protected Piece piece;
    // Start is called before the first frame update
    void Start()
    {
        piece = GetComponentInParent<Piece>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerStay2D(Collider2D collider2D)
    {
        CallAlert();
    }

    /// <summary>
    /// Subclasses override this to change what a stay in the trigger does, or to do nothing.
    /// </summary>
    protected virtual void CallAlert()
    {
        piece.StartAlert(alertSpeed, alertColor);
    }
}
