// Replaces the engine maker's on-screen joystick script, written from its callers. It sits on a
// GUITexture's object; position (-1..1 each way) follows a touch that began on that GUITexture:
// the touch's offset from the rect's centre over half its size, clamped; zero when the touch ends.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public Vector2 position;
    private int fingerId = -1;

    public void Update()
    {
        var gui = GetComponent<GUITexture>();
        foreach (var touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began && fingerId < 0 && gui.HitTest(touch.position)) fingerId = touch.fingerId;
            if (touch.fingerId != fingerId) continue;
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                fingerId = -1;
                position = Vector2.zero;
                continue;
            }
            var rect = gui.GetScreenRect();
            position = new Vector2(Mathf.Clamp((touch.position.x - rect.x) * 2 / rect.width - 1, -1, 1), Mathf.Clamp((touch.position.y - rect.y) * 2 / rect.height - 1, -1, 1));
        }
    }
}
