using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The screen's grading: lift, colour filter and blur on the post-processing material, and the tint
/// of the UI graphics it lists.
/// </summary>
public class PostChanger : MonoBehaviour
{
    public static PostChanger singelton;

    [SerializeField] Material postMaterial;
    [SerializeField] List<Graphic> UIGraphics;

    void Awake()
    {
        singelton = this;
    }

    public void ChangeLift(Vector4 lift)
    {
        postMaterial.SetVector("_Lift", lift);
    }

    public void ChangeFilter(Color filter)
    {
        postMaterial.SetColor("_ColorFilter", filter);
    }

    public void ChangeUIColor(Color color)
    {
        foreach (Graphic graphic in UIGraphics)
            graphic.color = color;
    }

    public void BlurIn()
    {
        postMaterial.SetFloat("_Blur", 1);
    }

    public void BlurOut()
    {
        postMaterial.SetFloat("_Blur", 0);
    }
}
