/// <summary>
/// Quits the application on any frame where Escape is held. Start does nothing.
/// </summary>
[System.Serializable]
public class exit : UnityEngine.MonoBehaviour {
    public virtual void Start() {
    }
    public virtual void Update() {
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape)) UnityEngine.Application.Quit();
    }
}
