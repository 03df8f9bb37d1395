/// <summary>
/// Counts tiempox down from 60 seconds and shows the remaining whole seconds as 0:SS next to the
/// score puntaje, which, like topos, other components raise. At zero it shows the blocker and
/// Finish objects, and two seconds later the finish window with the final score.
/// </summary>
[System.Serializable]
public class TiempoyPuntaje : UnityEngine.MonoBehaviour {
	public UnityEngine.TextMesh tiempo;
	public UnityEngine.TextMesh Papitas;
	public UnityEngine.TextMesh papitasx;
	public UnityEngine.GameObject ventanaFinish;
	public UnityEngine.GameObject bloqueo;
	public UnityEngine.GameObject Finish;
	public int puntaje;
	public float tiempox = 60.0F;
	public int topos;
	private int tiempoint;
	public virtual void Awake() => tiempo.text = "1:00";
	public virtual void Update() {
		if (tiempox <= 0) {
			Papitas.text = puntaje.ToString();
			bloqueo.active = true;
			Finish.active = true;
			// Update keeps running once time is up, so a new finish coroutine starts on every
			// frame after that.
			StartCoroutine(finish());
		}
		else {
			tiempox -= UnityEngine.Time.deltaTime;
			tiempoint = (int) tiempox;
			Papitas.text = puntaje.ToString();
			tiempo.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("0:", tiempoint.ToString());
			// The cast truncates the time, so 5.7 seconds shows as 0:05; the first frame, just
			// under 60, shows 0:59 in place of Awake's 1:00.
			if (tiempoint < 10) tiempo.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("0:0", tiempoint.ToString());
		}
	}
	public virtual System.Collections.IEnumerator finish() {
		yield return new UnityEngine.WaitForSeconds (2);
		ventanaFinish.active = true;
		papitasx.text = puntaje.ToString();
	}
}
