using UnityEngine;

/// <summary>
/// Plays the ball's hit sound on each collision while active. Piece turns it on in Begin and off
/// in Reset.
/// </summary>
public class PieceSound : MonoBehaviour
{
    public bool active;

    [SerializeField]
    string sound = "hit";

    private void OnCollisionEnter2D(Collision2D collision2D)
    {
        if (!active) { return; }
        SoundPlayer.singelton.PlaySound(sound);
    }
}
