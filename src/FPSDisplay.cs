/*
 * Shows a smoothed frame time and FPS readout, coloured from red through yellow to green, only in
 * dev mode.
 */
using TMPro;
using UnityEngine;

using UnityEngine.UI;

public class FPSDisplay : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI fpsText;

    private float deltaTime;
    
    public void Init(bool isDevMode) {
        if (!isDevMode) {
            // Outside dev mode the object is destroyed and Update's output never appears; the
            // return stops the rest of Init.
            Destroy (gameObject);
            return;
        } else if (!gameObject.activeSelf) {
            gameObject.SetActive(true);
        }
    }

    void Update () {
        // Exponential moving average with weight 0.1 per frame, which smooths single-frame spikes.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        string text = string.Format ("{0:0.0} ms ({1:0.} fps)", msec, fps);
        fpsText.text = text;

        float fpsValue = (fps / 60);
        // fps/60 maps 60 fps to green, 30 to yellow and 15 to halfway between red and yellow; Lerp
        // clamps anything above 60 to green.
        fpsText.color = fpsValue < 0.5f ? Color.Lerp (Color.red, Color.yellow, fpsValue * 2) : Color.Lerp (Color.yellow, Color.green, (fpsValue - 0.5f) * 2);
    }
}
