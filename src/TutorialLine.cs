/*
 * Draws a line from the hint text's anchor toward a target, easing its far end after the target
 * each frame. Hide stops following and collapses the line onto its start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialLine : MonoBehaviour
{
    [SerializeField] Transform hintTextAnchor;
    [Range(0,1)]
    [SerializeField] float fallowSpeed = .1f;
    LineRenderer lineRenderer;

    Coroutine startFallow_coroutine;
    void Awake()
    {
        lineRenderer = GetComponent<LineRenderer>();
    }
    void Start()
    {
        lineRenderer.SetPosition(0, Camera.main.ScreenToWorldPoint(hintTextAnchor.position));
        Hide();
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    public void StartFallow(Transform target)
    {
        startFallow_coroutine = StartCoroutine(StartFallow_Cor(target));
    }
    IEnumerator StartFallow_Cor(Transform target)
    {
        // StartCoroutine runs this body before its handle is stored, so this call stops the
        // previous follow coroutine, not the one just started.
        StopFallow();
        while (true)
        {
            // Each frame closes fallowSpeed of the remaining gap, e.g. 0.1 moves the end 10%
            // closer.
            lineRenderer.SetPosition(1, Vector2.Lerp(lineRenderer.GetPosition(1),target.position, fallowSpeed));
            yield return new WaitForEndOfFrame();
        }
    }
    public void StopFallow()
    {
        if (startFallow_coroutine != null)
            StopCoroutine(startFallow_coroutine);
    }
    public void Hide()
    {
        StopFallow();
        lineRenderer.SetPosition(1, lineRenderer.GetPosition(0));
    }
}
