/*
 * Keeps the mouse cursor locked by setting Screen.lockCursor on every frame.
 */
using UnityEngine;

[System.Serializable]
public class Cursorlock : MonoBehaviour
{
    public virtual void Update()
    {
        Screen.lockCursor = true;
    }

    public virtual void Main()
    {
    }
}
