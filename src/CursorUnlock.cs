/*
 * Keeps the mouse cursor unlocked by clearing Screen.lockCursor again on every frame.
 */
using UnityEngine;

[System.Serializable]
public class CursorUnlock : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        Screen.lockCursor = false;
    }

    public virtual void Main()
    {
    }
}
