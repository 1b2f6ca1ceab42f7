/// <summary>
/// While Escape is held, resets the shared Score minutes and seconds to zero and loads scene index
/// 31.
/// </summary>
[System.Serializable]
public class exit2select_Road : UnityEngine.MonoBehaviour {
    public virtual void Update() {
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape)) {
            Score.minutes = 0;
            Score.seconds = 0;
            UnityEngine.Application.LoadLevel(31);
        }
    }
}
