[System.Serializable]
public class Pause : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject ventanaPausa;
	public UnityEngine.GameObject bloqueo;
	public UnityEngine.GameObject sound;
	public Pause() {
	}
	public virtual void OnMouseDown() {
		// Pause: stop game time and audio, then show the blocker and the pause window.
		UnityEngine.Time.timeScale = 0;
		UnityEngine.AudioListener.pause = true;
		sound.audio.Pause();
		bloqueo.active = true;
		ventanaPausa.active = true;
	}
}
