using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Canvas that plays pop-in and pop-out animations around the base show and hide.
/// </summary>
public class PopUpCanvas : CanvasElement
{
    Animation anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animation>();
    }
    public override void Show()
    {
        base.Show();
        // The Animation component must hold clips named exactly PopUpIn and PopUpOut.
        anim.Play("PopUpIn");
    }
    public override void Hide()
    {
        base.Hide();
        anim.Play("PopUpOut");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
