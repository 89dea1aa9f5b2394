/*
 * Writes one message each at log, warning and error level when the object awakes; its other frame
 * callbacks do nothing.
 */
using UnityEngine;

public class CylinderRotation : MonoBehaviour
{
    private void Awake()
    {
        Debug.Log("Normal Message");
        Debug.LogWarning("Warning Message");
        Debug.LogError("Error Message");
    }

    private void Start()
    {
        
    }

    private void LateUpdate()
    {
        
    }

    private void Update()
    {
      
    }

    private void FixedUpdate()
    {
       
    }
}
