/// <summary>
/// On click, leaves the pause: restores time scale and audio, plays the sound object's AudioSource
/// again, and hides the pause window and the blocker.
/// </summary>
[System.Serializable]
public class Resume : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject ventanaPausa;
	public UnityEngine.GameObject bloqueo;
	public UnityEngine.GameObject sound;
	public UnityEngine.GameObject lisent;
	public Resume() {
	}
	public virtual void OnMouseDown() {
		UnityEngine.Time.timeScale = 1;
		UnityEngine.AudioListener.pause = false;
		sound.audio.Play();
		bloqueo.active = false;
		ventanaPausa.active = false;
	}
}
