/// <summary>
/// Rotates this object about its vertical axis while exactly one touch is moving inside rect or
/// rect2. The horizontal drag is added to x, and y and x are applied as Euler angles.
/// </summary>
[System.Serializable]
public class TouchRotator : UnityEngine.MonoBehaviour {
    public float x;
    public float y;
    public UnityEngine.Rect rect;
    public UnityEngine.Rect rect2;
    public float xSpeed;
    public int fingerid;
    private UnityEngine.Touch touch;
    public TouchRotator() => fingerid = -1;
    public virtual void Update() {
        if (UnityEngine.Input.touchCount == 1) {
            if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Moved) {
                touch = UnityEngine.Input.GetTouch(0);
                UnityEngine.Vector2 touchPosition = UnityEngine.Input.GetTouch(0).position;
                fingerid = touch.fingerId;
                if (rect.Contains(touchPosition) || rect2.Contains(touchPosition)) {
                    // The drag is scaled by xSpeed and 0.02. For example, a 50-pixel drag with
                    // xSpeed 10 adds 10 degrees.
                    x += touch.deltaPosition.x * xSpeed * 0.02f;
                    transform.rotation = UnityEngine.Quaternion.Euler(y, x, 0f);
                }
            }
        }
    }
}
