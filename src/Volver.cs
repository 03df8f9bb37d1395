/// <summary>
/// Clicking this object loads the scene named TittleScreen.
/// </summary>
[System.Serializable]
public class Volver : UnityEngine.MonoBehaviour {
	public Volver() {
	}
	public virtual void Start() {
	}
	public virtual void OnMouseDown() => UnityEngine.Application.LoadLevel("TittleScreen");
}
