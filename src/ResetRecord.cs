/// <summary>
/// At start, logs the three stored scores and their names. While reset is set, clears them to zero
/// and empty text, along with six other PlayerPrefs counters.
/// </summary>
[System.Serializable]
public class ResetRecord : UnityEngine.MonoBehaviour {
	public string nombre;
	public bool reset;
	public ResetRecord() {
	}
	public virtual void Start() {
		UnityEngine.Debug.Log(UnityEngine.PlayerPrefs.GetInt("Score1"));
		UnityEngine.Debug.Log(UnityEngine.PlayerPrefs.GetInt("Score2"));
		UnityEngine.Debug.Log(UnityEngine.PlayerPrefs.GetInt("Score3"));
		UnityEngine.Debug.Log(UnityEngine.PlayerPrefs.GetString("NScore1"));
		UnityEngine.Debug.Log(UnityEngine.PlayerPrefs.GetString("NScore2"));
		UnityEngine.Debug.Log(UnityEngine.PlayerPrefs.GetString("NScore3"));
	}
	public virtual void Update() {
		// Nothing here clears reset, so the keys are rewritten every frame until reset is turned
		// off, for example in the Inspector.
		if (reset) {
			UnityEngine.PlayerPrefs.SetInt("Score1", 0);
			UnityEngine.PlayerPrefs.SetInt("Score2", 0);
			UnityEngine.PlayerPrefs.SetInt("Score3", 0);
			UnityEngine.PlayerPrefs.SetString("NScore1", string.Empty);
			UnityEngine.PlayerPrefs.SetString("NScore2", string.Empty);
			UnityEngine.PlayerPrefs.SetString("NScore3", string.Empty);
			UnityEngine.PlayerPrefs.SetInt("80papa", 0);
			UnityEngine.PlayerPrefs.SetInt("100papa", 0);
			UnityEngine.PlayerPrefs.SetInt("150papa", 0);
			UnityEngine.PlayerPrefs.SetInt("200papa", 0);
			UnityEngine.PlayerPrefs.SetInt("50topo", 0);
			UnityEngine.PlayerPrefs.SetInt("100topo", 0);
		}
	}
}
