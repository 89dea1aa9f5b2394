/*
 * Public StartMoving and StopMoving forward to empty virtual hooks that subclasses override,
 * sharing a serialized speed.
 */
using UnityEngine;


public class DynamicObject : MonoBehaviour
{
    [SerializeField]
    protected float speed = 1;
    public void StartMoving()
    {
        startMoving();
    }
    protected virtual void startMoving()
    {
        
    }
    public void StopMoving()
    {
        stopMoving();
    }
    protected virtual void stopMoving()
    {

    }
    
    
}
