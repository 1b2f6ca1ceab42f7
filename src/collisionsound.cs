/// <summary>
/// Plays this object's audio source whenever it enters a collision.
/// </summary>
[System.Serializable]
public class collisionsound : UnityEngine.MonoBehaviour {
    public virtual void OnCollisionEnter(UnityEngine.Collision coll) => audio.Play();
}
