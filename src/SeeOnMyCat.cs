/*
 * Opens a fixed app-details URI through Application.OpenURL when OpenMycat is called.
 */
using UnityEngine;

public class SeeOnMyCat : MonoBehaviour
{
    public void OpenMycat()
    {
        Application.OpenURL("myket://details?id=com.ZendeMex");

    }
}
