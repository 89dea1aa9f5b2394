using UnityEngine;

[System.Serializable]
public class Wave
{
    /// <summary>
    /// Serializable, so waves can be edited inline as list entries in the Inspector.
    /// </summary>
    public Transform GoalCord;
}
