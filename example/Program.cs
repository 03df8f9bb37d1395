// Does the engine's part for the game's scripts: builds the two levels, as the editor's scenes
// would, and runs frames and taps from commands read one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// The levels must be registered before LoadLevel(0), which indexes that list, so the title
	/// screen is built first. After that, each input line is one command until input ends, and a
	/// failing command only prints its message.
	/// </summary>
	public static void Main() {
		Levels();
		Application.LoadLevel(0);
		for (string line; (line = Console.ReadLine()) != null;) {
			try {
				Run(line);
			}
			catch (Exception e) {
				// Script methods run through reflection, which wraps their exceptions, so the
				// inner message is printed when there is one.
				Console.WriteLine(e.InnerException?.Message ?? e.Message);
			}
		}
	}
	public static void Levels() => Application.levels = new() { ("TittleScreen", TittleScreen), ("Juego", Juego) };
	public static void Run(string command) {
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Everything after the first word is the argument, so object names with spaces, such as
		// Main Camera, still match.
		string name = string.Join(" ", words.Skip(1));
		switch (words.FirstOrDefault()) {
		case "tap":
			// Find gives null for a missing or inactive object and Click ignores null, so tapping
			// such a name does nothing.
			Engine.Click(GameObject.Find(name));
			break;
		case "wait":
			// Time runs in fixed 0.02 s frames: wait 0.5 gives 25 frames and wait 3.1 gives 155,
			// while 0.01 s or less rounds to none.
			for (int frames = (int) Math.Round(double.Parse(name, CultureInfo.InvariantCulture) / 0.02); frames > 0; frames--) Engine.Frame(0.02F);
			break;
		case "load":
			// An unknown level name gives index -1, and the list lookup then throws, which Main
			// prints.
			Application.LoadLevel(name);
			break;
		case "set":
			// As the inspector does: NAME FIELD VALUE, on each script of the object that has the field.
			foreach (Component script in GameObject.Find(string.Join(" ", words[1..^2])).components) {
				var field = script.GetType().GetField(words[^2]);
				// Scripts with no such public field are skipped. The text is converted to the
				// field's type with invariant culture, so true becomes a bool for a bool field and
				// 4 a float for a float field.
				field?.SetValue(script, Convert.ChangeType(words[^1], field.FieldType, CultureInfo.InvariantCulture));
			}
			break;
		case "show":
			// The renderer's part: each active object, its text and the clip that it plays.
			foreach (GameObject shown in Engine.objects.Where(g => g.active)) {
				var text = (TextMesh) shown.GetComponent(typeof(TextMesh));
				string clip = shown.audio?.isPlaying == true ? shown.audio.clip?.name : null;
				Console.WriteLine($"{shown.name} {Show(shown.transform.position)} {Show(shown.transform.localScale)} {text?.text} {clip}".TrimEnd());
			}
			break;
		}
	}
	static string Show(Vector3 v) => FormattableString.Invariant($"({v.x:0.##}, {v.y:0.##}, {v.z:0.##})");
	static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();
	static GameObject Hidden(string name) => new GameObject(name) { active = false };
	static AudioClip Clip(string name) => new AudioClip { name = name };
	static GameObject Music(string name, string clip) {
		var source = Add<AudioSource>(name);
		source.clip = Clip(clip);
		source.Play();
		return source.gameObject;
	}
	// Art is a blank placeholder: an object with a name.
	static void CameraAndBackground() {
		var camera = Add<Camera>("Main Camera");
		camera.orthographicSize = 5;
		camera.transform.position = new Vector3(0, 0, -10);
		var fondo = Add<AjustScreen>("Fondo");
		fondo.image = fondo.gameObject;
	}
	static void TittleScreen() {
		CameraAndBackground();
		Add<ResetRecord>("ResetRecord");
		// It is marked kept, so the next LoadLevel does not clear it and it carries into Juego.
		UnityEngine.Object.DontDestroyOnLoad(Music("ManagerMusic", "MusicaMenu"));
	}
	static void Juego() {
		CameraAndBackground();
		Add<Soni>("Soni");
		GameObject musica = Music("Musica", "MusicaJuego");
		var puntaje = Add<TiempoyPuntaje>("Puntaje");
		puntaje.tiempo = Add<TextMesh>("Tiempo");
		puntaje.Papitas = Add<TextMesh>("Papitas");
		puntaje.papitasx = Add<TextMesh>("Papitasx");
		puntaje.bloqueo = Hidden("Bloqueo");
		puntaje.Finish = Hidden("Finish");
		puntaje.ventanaFinish = Hidden("VentanaFinish");
		var reloj = puntaje.tiempo.gameObject.AddComponent<PosScreen>();
		reloj.image = reloj.gameObject;
		reloj.PositionAncho = 2;
		reloj.PositionAlto = 1.1F;
		reloj.positionX = 10;
		// Each plot gets its own AudioSource. Clips and state objects go by reflection into the
		// fields named sound or Stado plus each name, and only the SAF state starts active.
		for (int i = 1; i <= 3; i++) {
			var parcela = Add<CambioDeStados>("Parcela" + i);
			parcela.gameObject.AddComponent<AudioSource>();
			parcela.puntaje = puntaje.gameObject;
			foreach (string sound in "Grito Risa Agarrar Crecer Sembrar".Split())
				typeof(CambioDeStados).GetField("sound" + sound).SetValue(parcela, Clip(sound));
			foreach (string state in "SAF Fertil Nac SemiAtq Lista PapaAtq TopoRie TopoPapaN TopoSemN".Split())
				typeof(CambioDeStados).GetField("Stado" + state).SetValue(parcela, new GameObject("Parcela" + i + "/" + state) { active = state == "SAF" });
		}
		GameObject ventanaPausa = Hidden("VentanaPausa");
		var pause = Button<Pause>("Pausa");
		var resume = Button<Resume>("Resume");
		pause.ventanaPausa = resume.ventanaPausa = ventanaPausa;
		pause.bloqueo = resume.bloqueo = puntaje.bloqueo;
		pause.sound = resume.sound = musica;
		Button<Reintentar>("Reintentar");
		Button<Volver>("Volver");
	}
	static T Button<T>(string name) where T : Component {
		var button = Add<T>(name);
		var pulsonido = button.gameObject.AddComponent<Pulsonido>();
		pulsonido.audio.clip = pulsonido.sonido = Clip("Click" + name);
		pulsonido.audio.Play(); // plays on awake, as an engine source does, until Pulsonido stops it
		return button;
	}
}
