/// <summary>
/// Runs one plot through a cycle of states, each shown by enabling its own GameObject: dry or
/// fertile, sown, ready, under attack, attacker struck, and StadoTopoRie after an attack succeeds.
/// Update reads the boolean flags and advances a timer for each state, and OnMouseDown handles the
/// player's click in whatever state is current. Start also serves as the reset and runs again at
/// the end of each cycle. Harvests and struck attackers raise the counters on the TiempoyPuntaje
/// component of puntaje.
/// </summary>
[System.Serializable]
public class CambioDeStados : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject puntaje;
	public UnityEngine.GameObject StadoSAF;
	public UnityEngine.GameObject StadoFertil;
	public UnityEngine.GameObject StadoNac;
	public UnityEngine.GameObject StadoSemiAtq;
	public UnityEngine.GameObject StadoLista;
	public UnityEngine.GameObject StadoPapaAtq;
	public UnityEngine.GameObject StadoTopoRie;
	public UnityEngine.GameObject StadoTopoPapaN;
	public UnityEngine.GameObject StadoTopoSemN;
	public bool seca;
	public bool fertil;
	public bool sembra;
	public bool lista;
	public bool comido;
	public bool ataqueSemi;
	public bool ataquePapa;
	public bool conteo;
	public bool STN;
	public bool PTN;
	public float tiempoFertil = 3.0F;
	public float tiempoCocecha = 2.0F;
	public float tiempoAtaques = 1.5F;
	public float tiempoTopoRie = 2.0F;
	public UnityEngine.AudioClip soundGrito;
	public UnityEngine.AudioClip soundRisa;
	public UnityEngine.AudioClip soundAgarrar;
	public UnityEngine.AudioClip soundCrecer;
	public UnityEngine.AudioClip soundSembrar;
	private float probabi_fertil;
	private float tiempo_fertil;
	private float probabi_ataque;
	private float conteoProba;
	private float conteo_ataque;
	private float conteo_topoKO;
	private float conteo_topoSKO;
	public CambioDeStados() {
	}
	public virtual void Start() {
		PTN = false;
		comido = false;
		conteo_ataque = 0;
		conteo_topoKO = 0;
		conteo_topoSKO = 0;
		// Both rolls are drawn again on every reset: probabi_fertil picks the starting ground, and
		// probabi_ataque later decides what the sown crop turns into.
		probabi_fertil = UnityEngine.Random.Range(0F, 1F);
		probabi_ataque = UnityEngine.Random.Range(0F, 1F);
		if (probabi_fertil >= 0.5F) {
			fertil = true;
			StadoSAF.active = false;
			StadoFertil.active = true;
		}
		else {
			seca = true;
			// Dry ground starts the timer in Update, which makes it fertile after tiempoFertil
			// seconds.
			conteo = true;
		}
	}
	public virtual void Update() {
		// The else belongs to the inner if, so tiempo_fertil grows only while conteo is set.
		if (conteo) if (tiempo_fertil >= tiempoFertil) {
			StadoSAF.active = false;
			StadoFertil.active = true;
			fertil = true;
			seca = false;
			conteo = false;
			tiempo_fertil = 0;
		}
		else tiempo_fertil += UnityEngine.Time.deltaTime;
		if (fertil) {
			StadoSAF.active = false;
			StadoFertil.active = true;
		}
		if (seca) {
			StadoFertil.active = false;
			StadoSAF.active = true;
		}
		// Clicking fertile ground enters this state; after tiempoCocecha seconds,
		// stop_probabi_ataque moves the plot on.
		if (sembra) {
			// The clip is started once per state entry, not every frame while sembra holds.
			if (audio.clip != soundSembrar) {
				audio.Pause();
				audio.clip = soundSembrar;
				audio.Play();
			}
			StadoNac.active = true;
			StadoFertil.active = false;
			StadoSAF.active = false;
			conteoProba += UnityEngine.Time.deltaTime;
			if (conteoProba >= tiempoCocecha) stop_probabi_ataque();
		}
		if (lista) {
			if (audio.clip != soundCrecer) {
				audio.Pause();
				audio.clip = soundCrecer;
				audio.Play();
			}
			StadoTopoSemN.active = false;
			STN = false;
			StadoSemiAtq.active = false;
			StadoNac.active = false;
			StadoLista.active = true;
			conteo_ataque += UnityEngine.Time.deltaTime;
			// A ready crop left unclicked for 2 seconds becomes ataquePapa.
			if (conteo_ataque >= 2.0F) {
				ataquePapa = true;
				conteo_ataque = 0;
				lista = false;
			}
		}
		if (ataqueSemi) {
			StadoNac.active = false;
			StadoSemiAtq.active = true;
			conteo_ataque += UnityEngine.Time.deltaTime;
			// conteo_ataque is shared by the lista, attack and comido phases, and the timed
			// transitions zero it so the next phase counts from 0.
			if (conteo_ataque >= tiempoAtaques) {
				comido = true;
				conteo_ataque = 0;
				ataqueSemi = false;
			}
		}
		if (ataquePapa) {
			StadoLista.active = false;
			StadoPapaAtq.active = true;
			conteo_ataque += UnityEngine.Time.deltaTime;
			if (conteo_ataque >= tiempoAtaques) {
				comido = true;
				conteo_ataque = 0;
				ataquePapa = false;
			}
		}
		if (PTN) {
			if (audio.clip != soundGrito) {
				audio.Pause();
				audio.clip = soundGrito;
				audio.Play();
			}
			StadoPapaAtq.active = false;
			StadoTopoPapaN.active = true;
			conteo_topoKO += UnityEngine.Time.deltaTime;
			// After 1 second the plot resets and scores a point, and Start clears PTN.
			if (conteo_topoKO >= 1.0F) {
				StadoTopoPapaN.active = false;
				Start();
				((TiempoyPuntaje) puntaje.GetComponent(typeof(TiempoyPuntaje))).puntaje++;
			}
		}
		if (STN) {
			if (audio.clip != soundGrito) {
				audio.Pause();
				audio.clip = soundGrito;
				audio.Play();
			}
			StadoSemiAtq.active = false;
			StadoTopoSemN.active = true;
			conteo_topoSKO += UnityEngine.Time.deltaTime;
			// Instead of resetting, this state hands over to lista, which clears STN, so the crop
			// can still be harvested.
			if (conteo_topoSKO >= 1.0F) lista = true;
		}
		if (comido) {
			if (audio.clip != soundRisa) {
				audio.Pause();
				audio.clip = soundRisa;
				audio.Play();
			}
			StadoSemiAtq.active = false;
			StadoPapaAtq.active = false;
			StadoTopoRie.active = true;
			conteo_ataque += UnityEngine.Time.deltaTime;
			// When the timer runs out, the plot resets and no point is scored.
			if (conteo_ataque >= tiempoTopoRie) {
				StadoTopoRie.active = false;
				Start();
			}
		}
	}
	public virtual void stop_probabi_ataque() {
		// With probabi_ataque at 0.7 the sown plot becomes ataqueSemi; at 0.3 it goes straight to
		// lista.
		if (probabi_ataque >= 0.5F) {
			sembra = false;
			conteoProba = 0;
			ataqueSemi = true;
		}
		else {
			conteoProba = 0;
			sembra = false;
			lista = true;
		}
	}
	public virtual void OnMouseDown() {
		// Only a ready crop scores a point when clicked. Otherwise the click sows fertile ground,
		// or strikes an active attack and adds to topos.
		if (lista) {
			audio.Pause();
			audio.clip = soundAgarrar;
			audio.Play();
			lista = false;
			StadoLista.active = false;
			Start();
			((TiempoyPuntaje) puntaje.GetComponent(typeof(TiempoyPuntaje))).puntaje++;
		}
		else {
			if (fertil) {
				sembra = true;
				fertil = false;
			}
			if (ataqueSemi) {
				((TiempoyPuntaje) puntaje.GetComponent(typeof(TiempoyPuntaje))).topos++;
				STN = true;
				ataqueSemi = false;
				conteo_ataque = 0;
			}
			if (ataquePapa) {
				((TiempoyPuntaje) puntaje.GetComponent(typeof(TiempoyPuntaje))).topos++;
				PTN = true;
				ataquePapa = false;
			}
		}
	}
}
