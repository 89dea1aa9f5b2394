/*
 * A level rule that also runs the DynamicObjects under it: they start moving with each StartWave
 * and stop on Reset.
 */
using UnityEngine;

public class DynamicObjectsRule : DefaultLevelRule
{
    DynamicObject[] dynamicObjects;
    void Start()
    {
        dynamicObjects = GetComponentsInChildren<DynamicObject>();
        pieceRb = piece.gameObject.GetComponent<Rigidbody2D>();

    }

    public override void Reset()
    {
        base.Reset();
        foreach (var item in dynamicObjects)
            item.StopMoving();
        
    }

    public override void StartWave()
    {
        base.StartWave();
        foreach (var item in dynamicObjects)
            item.StartMoving();
        
    }
}
