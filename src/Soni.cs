/// <summary>
/// One frame after starting, finds the object named ManagerMusic, destroys it and logs a message.
/// </summary>
[System.Serializable]
public class Soni : UnityEngine.MonoBehaviour {
	private UnityEngine.GameObject themusic;
	public Soni() {
	}
	public virtual System.Collections.IEnumerator Start() {
		yield return null;
		themusic = UnityEngine.GameObject.Find("ManagerMusic");
		UnityEngine.Object.Destroy(themusic);
		UnityEngine.Debug.Log("OLIS");
	}
}
