/// <summary>
/// Turns this object about its vertical axis from horizontal touch drags. fingerid tracks whether a
/// finger is down, with -1 meaning none. The class also draws an empty GUI box.
/// </summary>
[System.Serializable]
public class cameranew : UnityEngine.MonoBehaviour {
    public float y;
    public float x;
    public float xSpeed;
    private UnityEngine.Touch touch;
    private float lastDist;
    public int fingerid;
    public cameranew() => fingerid = -1;
    public virtual void Awake() {
        UnityEngine.Input.multiTouchEnabled = true;
    }
    public virtual void Update() {
        int count = UnityEngine.Input.touchCount;
        for (int i = 0; i < count; i++) {
            UnityEngine.Touch current = UnityEngine.Input.GetTouch(i);
            // Any touch that begins or stays still sets fingerid, and any touch that ends or is
            // cancelled resets it to -1. Moved touches add rotation only while it is not -1.
            if (current.phase == UnityEngine.TouchPhase.Began || current.phase == UnityEngine.TouchPhase.Stationary) fingerid = current.fingerId;
            if (current.phase == UnityEngine.TouchPhase.Moved && fingerid != -1) x += current.deltaPosition.x * xSpeed * 0.02f;
            if (current.phase == UnityEngine.TouchPhase.Canceled || current.phase == UnityEngine.TouchPhase.Ended) fingerid = -1;
        }
        // Applied every frame, even with no touches, so changes to public x or y still take
        // effect.
        transform.rotation = UnityEngine.Quaternion.Euler(y, x, 0f);
    }
    /// <summary>
    /// A 280-pixel square box whose bottom sits 20 pixels above the screen bottom.
    /// </summary>
    public virtual void OnGUI() => UnityEngine.GUI.Box(new UnityEngine.Rect(10f, UnityEngine.Screen.height - 300, 280f, 280f), string.Empty);
}
