/// <summary>
/// Every frame, resizes the image to match the main camera's orthographic view and moves it to the
/// camera's x and y, leaving its y scale and its z position as they are.
/// </summary>
[System.Serializable]
public class AjustScreen : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject image;
	private float x;
	private float z;
	public AjustScreen() {
	}
	public virtual void Start() {
	}
	public virtual void Update() {
		z = UnityEngine.Camera.main.orthographicSize * 0.2F;
		// Width follows the screen's aspect ratio: with orthographic size 5, z is 1, and on a
		// 1920×1080 screen x is 1 / 1080 × 1920 ≈ 1.78.
		x = z / UnityEngine.Screen.height * UnityEngine.Screen.width;
		UnityEngine.Vector3 scale = image.transform.localScale;
		scale.x = x;
		scale.z = z;
		image.transform.localScale = scale;
		UnityEngine.Vector3 position = image.transform.position;
		position.y = UnityEngine.Camera.main.transform.position.y;
		position.x = UnityEngine.Camera.main.transform.position.x;
		image.transform.position = position;
	}
}
