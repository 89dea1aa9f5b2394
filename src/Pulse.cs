using UnityEngine;

/// <summary>
/// Alert ring around the ball: SetWave grows it from nothing to fullScale while it fades out.
/// </summary>
public class Pulse : MonoBehaviour
{
    [SerializeField]
    Vector3 fullScale = Vector3.one;

    SpriteRenderer ring;
    Color color;

    void Awake()
    {
        ring = GetComponent<SpriteRenderer>();
    }

    public void SetColor(Color newColor)
    {
        color = newColor;
        ring.color = color;
    }

    /// <summary>
    /// t runs from 0 to 1: at 0.5 the ring is at half scale and half alpha.
    /// </summary>
    public void SetWave(float t)
    {
        transform.localScale = fullScale * t;
        ring.color = new Color(color.r, color.g, color.b, color.a * (1 - t));
    }
}
