/*
 * Moves a child square back and forth between two local points. startMoving launches an endless
 * coroutine, and stopMoving ends it and snaps the square to its local origin. stopMoving needs an
 * earlier startMoving so that Move is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SideMovingSquare : DynamicObject
{

    [SerializeField] private Vector2 from;
    [SerializeField] private Vector2 to;
    [SerializeField] private Transform square;
    Coroutine Move;

    void Start()
    {

    }

    void Update()
    {

    }
    protected override void startMoving()
    {
        Move = StartCoroutine(Move_Cor());
    }
    protected override void stopMoving()
    {
        StopCoroutine(Move);
        ResetPosition();
    }

    IEnumerator Move_Cor()
    {
        // The handle starts at 0.5, the midpoint, and the direction flips once it reaches 1 or 0.
        // Vector2.Lerp clamps any overshoot to the end points.
        float handle = .5f;
        int dir = 1;

        while (true)
        {
            handle += Time.deltaTime * speed * dir;
            square.localPosition = Vector2.Lerp(from, to, handle);
            if (handle >= 1)
            {
                dir = -1;
            }
            if (handle <= 0)
            {
                dir = 1;
            }

            yield return new WaitForFixedUpdate();
        }

    }

    void ResetPosition()
    {
        square.localPosition = Vector2.zero;
    }
}
