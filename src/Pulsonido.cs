/// <summary>
/// Plays the clip sonido on this object's required AudioSource when the object is clicked; Start
/// stops any sound that would otherwise play at load.
/// </summary>
[System.Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.AudioSource))]
public class Pulsonido : UnityEngine.MonoBehaviour {
	public UnityEngine.AudioClip sonido;
	public Pulsonido() {
	}
	public virtual void Start() => audio.Stop();
	public virtual void Update() {
	}
	public virtual void OnMouseDown() {
		audio.clip = sonido;
		audio.Play();
	}
}
