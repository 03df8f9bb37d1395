/// <summary>
/// Every frame, places the image at the world point that lies 1/PositionAncho of the screen across
/// and 1/PositionAlto up, positionX units in front of the main camera; a value of 2 centres that
/// axis.
/// </summary>
[System.Serializable]
public class PosScreen : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject image;
	public float positionX;
	public float PositionAncho;
	public float PositionAlto;
	public PosScreen() {
	}
	public virtual void Update() => image.transform.position = UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(UnityEngine.Screen.width / PositionAncho, UnityEngine.Screen.height / PositionAlto, positionX));
}
