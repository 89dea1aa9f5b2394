/*
 * Animates the object's uniform scale toward a target, halving the gap each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NavigatorItem : MonoBehaviour
{
    Coroutine lastRescale;

    [SerializeField]
    float range = 10;

    void Start()
    {

    }

    void Update()
    {
    }

    public void Rescale(float scale)
    {
        lastRescale = StartCoroutine(rescale(scale));
    }

    IEnumerator rescale(float scale)
    {
        Vector3 v3scale = new Vector3(scale, scale, scale);
        // The body runs inside StartCoroutine before lastRescale is reassigned, so this stops the
        // previous rescale. From 0.1 to 0.5 the gap drops below 0.01 after six frames.
        if (lastRescale != null) { StopCoroutine(lastRescale); }
        while (Mathf.Abs(transform.localScale.x - scale) > 0.01f)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, v3scale, 1 / 2f);
            yield return new WaitForEndOfFrame();
        }
    }
}
