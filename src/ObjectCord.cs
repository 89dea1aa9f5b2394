/*
 * Serializable holder for one transform's position, rotation and scale as Vector3 values.
 */
using UnityEngine;

[System.Serializable]
public class ObjectCord
{
    public Vector3 position;
    public Vector3 rotation;
    public Vector3 scale;
}
