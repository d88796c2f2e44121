/*
 * Draws the crosshair texture at a quarter of its size, centred on screen; e.g. 128 pixels wide
 * draws 32.
 */
using UnityEngine;

public class PlayerGui : MonoBehaviour {

    [SerializeField]
    private Texture2D _crosshair;

    private void OnGUI() {
        float xPos = (Screen.width - _crosshair.width / 4) / 2;
        float yPos = (Screen.height - _crosshair.height / 4) / 2;

        GUI.DrawTexture(new Rect(xPos, yPos,
            _crosshair.width / 4, _crosshair.height / 4),
            _crosshair);
    }
}
