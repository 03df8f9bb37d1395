/// <summary>
/// On click, reloads the current level after lifting the pause.
/// </summary>
[System.Serializable]
public class Reintentar : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject conteo;
	public UnityEngine.GameObject lisent;
	public Reintentar() {
	}
	public virtual void Start() {
	}
	public virtual void Update() {
	}
	public virtual void OnMouseDown() {
		// Time.timeScale and AudioListener.pause are global, so they are restored here; otherwise
		// the reloaded level would start frozen and silent.
		UnityEngine.AudioListener.pause = false;
		UnityEngine.Time.timeScale = 1;
		UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
	}
}
