/*
 * Runs the game's scripts end to end under xunit, feeding text commands through Program.Run as the
 * console host would. The scene is checked through Find, so an inactive object counts as not
 * shown. Time passes only through wait commands in 0.02 s frames. All engine state is static, so
 * the constructor must reset it and rebuild Juego before each test.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Drives the game through the example's levels and commands, as a user does.
public class GameTests {
	/// <summary>
	/// Collects everything written to the console, Debug.Log lines included.
	/// </summary>
	readonly StringWriter log = new StringWriter();
	public GameTests() {
		// The engine is static: each test starts from a fresh round with time and sound unpaused.
		Engine.objects.Clear();
		// Records persist in this file between runs, and deleting it makes every preference read
		// as empty or zero.
		File.Delete("PlayerPrefs.txt");
		System.Console.SetOut(log);
		Time.timeScale = 1;
		AudioListener.pause = false;
		Program.Levels();
		// One frame runs every Start, so the level is in its first playing state before any test
		// step.
		Do("load Juego", "wait 0.02");
	}
	static void Do(params string[] commands) {
		foreach (string command in commands) Program.Run(command);
	}
	static bool Shown(string name) => GameObject.Find(name) != null;
	static string Text(string name) => ((TextMesh) GameObject.Find(name).GetComponent(typeof(TextMesh))).text;
	static string Playing(string name) => GameObject.Find(name).audio.isPlaying ? GameObject.Find(name).audio.clip.name : null;
	static Vector3 Position(string name) => GameObject.Find(name).transform.position;

	[Fact]
	public void PlotsTurnFertileAreSownAndGrowReadyOrAttackedAndAreHarvested() {
		// Each wait is rounded to whole 0.02 s frames, so 3.1 s is 155 frames.
		Do("wait 3.1");
		Assert.True(Shown("Parcela1/Fertil") && Shown("Parcela2/Fertil") && Shown("Parcela3/Fertil"));
		Do("tap Parcela1", "wait 0.02");
		Assert.True(Shown("Parcela1/Nac"));
		Assert.False(Shown("Parcela1/Fertil"));
		GameObject.Find("Parcela1").audio.Stop(); // the sowing clip ends, as it does once played through
		Do("wait 0.02");
		Assert.Null(Playing("Parcela1"));
		Do("tap Parcela1", "wait 2"); // a tap on a growing plot does nothing
		Assert.True(Shown("Parcela1/Lista") ^ Shown("Parcela1/SemiAtq"));
		Assert.Equal("0", Text("Papitas"));
		// Setting the ready flag directly makes the harvest independent of how the growth turned
		// out.
		Do("set Parcela2 lista true", "wait 0.02", "tap Parcela2", "wait 0.02");
		Assert.Equal("1", Text("Papitas"));
		Assert.False(Shown("Parcela2/Lista"));
	}

	[Fact]
	public void TappedMolesCountAndTheirPlotsGoOn() {
		Do("set Parcela1 fertil false", "set Parcela2 fertil false", "set Parcela1 ataqueSemi true", "set Parcela2 lista true", "wait 0.1", "tap Parcela1", "wait 0.1");
		Assert.True(Shown("Parcela1/TopoSemN"));
		Do("wait 1");
		Assert.True(Shown("Parcela1/Lista"));
		Assert.False(Shown("Parcela1/TopoSemN"));
		Do("wait 0.9"); // a ready plot left 2 s is attacked
		Assert.True(Shown("Parcela2/PapaAtq"));
		Do("tap Parcela2", "wait 0.1");
		Assert.True(Shown("Parcela2/TopoPapaN"));
		Assert.Equal(2, ((TiempoyPuntaje) GameObject.Find("Puntaje").GetComponent(typeof(TiempoyPuntaje))).topos);
		Do("wait 1");
		Assert.False(Shown("Parcela2/TopoPapaN"));
		Assert.Equal("1", Text("Papitas"));
		Do("set Parcela3 fertil false", "set Parcela3 ataqueSemi true", "wait 1", "tap Parcela3", "wait 2.5");
		Assert.True(Shown("Parcela3/Lista")); // a seed mole's time is not counted into the ready plot's 2 s
	}

	[Fact]
	public void AttacksLeftTooLongEatTheCropAndThePlotStartsAgain() {
		Do("set Parcela1 ataqueSemi true", "set Parcela2 lista true", "wait 1.6");
		Assert.True(Shown("Parcela1/TopoRie"));
		Assert.False(Shown("Parcela1/SemiAtq"));
		Do("wait 2");
		Assert.False(Shown("Parcela1/TopoRie"));
		Assert.True(Shown("Parcela2/TopoRie"));
		Assert.False(Shown("Parcela2/PapaAtq"));
		Do("wait 2");
		Assert.False(Shown("Parcela2/TopoRie"));
		Assert.Equal("0", Text("Papitas"));
	}

	[Fact]
	public void ClockCountsDownPadsBelowTenAndShowsTheScoreAtTheEnd() {
		Assert.Equal("0:59", Text("Tiempo"));
		Do("set Parcela1 lista true", "wait 0.02", "tap Parcela1", "wait 50.3");
		Assert.Equal("0:09", Text("Tiempo"));
		Do("wait 9.8");
		Assert.Equal("0:00", Text("Tiempo"));
		Assert.True(Shown("Bloqueo") && Shown("Finish"));
		Assert.False(Shown("VentanaFinish"));
		Do("wait 2");
		Assert.True(Shown("VentanaFinish"));
		Assert.Equal("1", Text("Papitasx"));
	}

	[Fact]
	public void PauseStopsTheClockAndMusicAndResumeStartsBoth() {
		// Pause sets timeScale to 0, so the frames of wait 2 get a deltaTime of 0 and the clock
		// does not move.
		Do("wait 0.5", "tap Pausa", "wait 2");
		Assert.Equal("0:59", Text("Tiempo"));
		Assert.Null(Playing("Musica"));
		Assert.True(AudioListener.pause && Shown("Bloqueo") && Shown("VentanaPausa"));
		Do("tap Resume", "wait 1");
		Assert.Equal("0:58", Text("Tiempo"));
		Assert.Equal("MusicaJuego", Playing("Musica"));
		Assert.False(AudioListener.pause || Shown("Bloqueo") || Shown("VentanaPausa"));
	}

	[Fact]
	public void ReintentarClearsThePauseAndStartsTheRoundAgain() {
		Do("wait 2", "tap Pausa", "tap Reintentar");
		Assert.Equal("1:00", Text("Tiempo"));
		Assert.False(AudioListener.pause);
		Do("wait 0.5");
		Assert.Equal("0:59", Text("Tiempo"));
	}

	[Fact]
	public void VolverOpensTheTitle() {
		Do("tap Volver");
		Assert.True(Shown("ResetRecord"));
		Assert.False(Shown("Puntaje"));
	}

	[Fact]
	public void RecordsAreLoggedAndReset() {
		File.WriteAllText("PlayerPrefs.txt", "Score1=120\nNScore2=Ana\n");
		Do("load TittleScreen", "wait 0.02");
		// Missing keys read as 0 from GetInt and as an empty string from GetString.
		Assert.EndsWith("120\n0\n0\n\nAna\n\n", log.ToString());
		Do("set ResetRecord reset true", "wait 0.02");
		// Order sorts the file's lines, so the check does not depend on dictionary order.
		Assert.Equal(new[] { "100papa=0", "100topo=0", "150papa=0", "200papa=0", "50topo=0", "80papa=0", "NScore1=", "NScore2=", "NScore3=", "Score1=0", "Score2=0", "Score3=0" }, File.ReadAllLines("PlayerPrefs.txt").Order());
	}

	[Fact]
	public void AjustScreenFitsTheBackgroundToTheScreen() {
		Transform fondo = GameObject.Find("Fondo").transform;
		// 1920 / 1080 is about 1.78, the screen's aspect ratio.
		Assert.Equal(1.78F, fondo.localScale.x, 0.01F);
		Assert.Equal(1F, fondo.localScale.z);
		Assert.Equal(0F, fondo.position.x);
		Assert.Equal(0F, fondo.position.y);
	}

	[Fact]
	public void PosScreenPlacesTheClockAtItsScreenPoint() {
		Do("set Tiempo PositionAncho 4", "wait 0.02");
		// ScreenToWorldPoint turns screen x 480, a quarter of 1920, into (2 * 480 / 1920 - 1) * 5
		// * 1920 / 1080 = -4.44, and screen y 1080 / 1.1 gives 4.09 the same way.
		Assert.Equal(-4.44F, Position("Tiempo").x, 0.01F);
		Assert.Equal(4.09F, Position("Tiempo").y, 0.01F);
		Assert.Equal(0F, Position("Tiempo").z);
	}

	[Fact]
	public void PulsonidoIsSilentUntilTapped() {
		// Button starts each click clip playing, so this checks that something silenced it by the
		// first frame.
		Assert.Null(Playing("Resume"));
		Do("tap Resume");
		Assert.Equal("ClickResume", Playing("Resume"));
	}

	[Fact]
	public void SoniRemovesTheTitleMusic() {
		// No frame runs between the loads, so ManagerMusic, being kept, is still there right after
		// Juego is built.
		Do("load TittleScreen", "load Juego");
		Assert.True(Shown("ManagerMusic"));
		Do("wait 0.04");
		Assert.False(Shown("ManagerMusic"));
		Assert.Contains("OLIS", log.ToString());
	}
}
