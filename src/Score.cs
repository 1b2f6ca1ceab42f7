/// <summary>
/// The level timer. The run's time is shared by every level, so the finish line and the back-key
/// handlers read and zero it; timeScale 0, paused or finished, stops it.
/// </summary>
[System.Serializable]
public class Score : UnityEngine.MonoBehaviour {
    public static int minutes;
    public static int seconds;
    // The part of a second counted so far.
    private static float fraction;
    public virtual void Update() {
        fraction += UnityEngine.Time.deltaTime;
        while (fraction >= 1f) {
            fraction -= 1f;
            seconds++;
            if (seconds == 60) {
                seconds = 0;
                minutes++;
            }
        }
    }
    /// <summary>
    /// Stores the run under "Level " plus the scene index, read as minutes.seconds, for example
    /// 1 minute and 5 seconds as 1.05.
    /// </summary>
    public static void saveScore() => UnityEngine.PlayerPrefs.SetFloat("Level " + UnityEngine.Application.loadedLevel, UnityScript.Lang.UnityBuiltins.parseFloat(minutes + "." + seconds.ToString("00")));
    public static void resetTimer() => fraction = 0f;
}
