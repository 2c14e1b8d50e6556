/*
 * Plays the criki level and checks its timed behaviour: the start from the help screen or the
 * countdown, the day and night cycle, the ground and platforms that follow the camera, the snail,
 * the burger and the ray, and small animations. Most tests begin with correr, which sets the
 * prefs, saves a player name and clicks helpSprite. They then advance time with wait lines, with
 * hasta or with single Host.Frame calls, so expected times count from that start. Some set public
 * fields of the scripts directly (effectoHongo, pausar, vYSpeed, psyco) to force a state, then
 * check the scripts' reaction over the next frames.
 */
using UnityEngine;
using Xunit;

/// <summary>The level (scene criki): jobs 1 to 14 of the list.</summary>
public class NivelTests : Juego
{
	/// <summary>
	/// The script is looked up again on each use, so it follows the current scene when a test loads
	/// the level again, as saltoSobreElCaracol does three times.
	/// </summary>
	criki heroe => c<criki>("criki");

	[Fact]
	public void ayudaComienzaElJuego()
	{
		// With a saved name, the game is still paused after 1 s (timeScale 0, hero at x 0);
		// clicking the help screen starts it.
		jugar("criki", "pref miNombre2 Tomi", "wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, x("criki"));
		hacer("click helpSprite", "wait 3");
		Assert.False(obj("helpSprite").active);
		Assert.Equal(1, Time.timeScale);
		Assert.True(heroe.comenzar && c<cambioEstacion>("cambioEstacion").comenzar);
		Assert.True(x("criki") > 200);
	}

	[Fact]
	public void cuentaRegresivaTrasElFormulario()
	{
		jugar("criki", "wait 0.1", "type Tomi", "wait 0.1", "click okButton");
		Assert.True(obj("helpSprite").active);
		// After the form, the countdown shows 3, 2 and 1 about a second apart, within 0.95 to 1.05
		// s, and the run starts about a second after the 1.
		hasta(() => c<tk2dTextMesh>("number").mostrado == "3", 5.1f);
		Assert.False(obj("helpSprite").active);
		var t = Time.time;
		hasta(() => c<tk2dTextMesh>("number").mostrado == "2", 1.1f);
		Assert.InRange(Time.time - t, 0.95f, 1.05f);
		hasta(() => c<tk2dTextMesh>("number").mostrado == "1", 1.1f);
		Assert.False(heroe.comenzar);
		hasta(() => heroe.comenzar, 1.1f);
		Assert.False(obj("number").active);
	}

	[Fact]
	public void ayudaConCuentaRegresiva()
	{
		// Clicking the help screen during the countdown hides it, and the run still starts within
		// 3.1 s.
		jugar("criki", "wait 0.1", "type Tomi", "wait 0.1", "click okButton", "click helpSprite");
		Assert.False(obj("helpSprite").active);
		hasta(() => heroe.comenzar, 3.1f);
	}

	[Fact]
	public void diaYNoche()
	{
		correr("pref extraLifes 3");
		var nube = c<tk2dSprite>("nubes");
		var sol = c<tk2dSprite>("solLuna");
		var camara = c<Camera>("tk2dCamera");
		// Checks the camera background in 0 to 255 units, allowing 2 either way.
		void cielo(float r, float g, float b)
		{
			Assert.InRange(camara.backgroundColor.r * 255, r - 2, r + 2);
			Assert.InRange(camara.backgroundColor.g * 255, g - 2, g + 2);
			Assert.InRange(camara.backgroundColor.b * 255, b - 2, b + 2);
		}
		// The waits add up after the start: 39.9, 44.9, 80.4, 84.4, 120.9, 123.9 and 161.9 s, so
		// each check falls just before or just after a change of sprites.
		hacer("wait 39.9");
		Assert.Equal("nubes_dia", nube.spriteName);
		hacer("wait 5");
		Assert.Equal("nubes_tarde", nube.spriteName);
		Assert.Equal("sol_amanecer_01", sol.spriteName);
		cielo(255, 229, 142);
		hacer("wait 35.5");
		Assert.Equal("luna", sol.spriteName);
		Assert.True(obj("luciernagas").active);
		Assert.Equal("nubes_tarde", nube.spriteName);
		hacer("wait 4");
		Assert.Equal("nubes_noche", nube.spriteName);
		Assert.True(c<tk2dSprite>("backPais").color == new Color(165 / 255f, 210 / 255f, 1));
		cielo(1, 98, 124);
		hacer("wait 36.5");
		Assert.Equal("nubes_amanecer", nube.spriteName);
		Assert.False(obj("luciernagas").active);
		Assert.Equal("luna", sol.spriteName);
		hacer("wait 3");
		Assert.Equal("sol_amanecer_01", sol.spriteName);
		cielo(204, 213, 255);
		hacer("wait 38");
		Assert.Equal("nubes_dia", nube.spriteName);
		Assert.Equal("sol_dia_01", sol.spriteName);
		cielo(150, 216, 255);
	}

	[Fact]
	public void diaYNocheEsperanLosEfectos()
	{
		correr("pref extraLifes 3", "wait 10");
		var efectos = c<shaderScheduler>("shaderScheduler");
		// While any one of the three effects is on, the season stays put even after 41 s; once it
		// is turned off, the season moves on within 0.05 s, wrapping from 3 to 0.
		foreach (var efecto in new Action<bool>[] { v => efectos.psyco = v, v => efectos.hayBrownie = v, v => efectos.hayBajon = v })
		{
			var estacion = c<cambioEstacion>("cambioEstacion").estacion;
			efecto(true);
			hacer("wait 41");
			Assert.Equal(estacion, c<cambioEstacion>("cambioEstacion").estacion);
			efecto(false);
			hacer("wait 0.05");
			Assert.Equal((estacion + 1) % 4, c<cambioEstacion>("cambioEstacion").estacion);
		}
	}

	[Fact]
	public void sueloSigueALaCamara()
	{
		correr("wait 3");
		// Waits until the object jumps, then expects it at the camera's x - 240 plus half its
		// width, for example 300 for the grass.
		void salta(string nombre, float mitad)
		{
			var antes = x(nombre);
			hasta(() => x(nombre) != antes, 1);
			Assert.Equal(x("tk2dCamera") - 240 + mitad, x(nombre), 0.01);
		}
		salta("pasto", 300);
		salta("pastoFrente", 300);
		salta("flores", 250);
		// Widening the flowers to 800 and sending cambiarSize makes the next jump use a half of
		// 400.
		obj("flores").renderer.bounds.size = new Vector3(800, 40, 0);
		hacer("send flores cambiarSize");
		salta("flores", 400);
	}

	[Fact]
	public void plataformasDetrasDeLaCamara()
	{
		correr("wait 2.5");
		Assert.True(obj("plataforma1__0").active);
		hacer("wait 3");
		Assert.False(obj("plataforma1__0").active);
		Assert.Null(obj("reja"));
		var grillo = obj("miniGrillo");
		// miniGrillo is left without a parent and inactive once its platform is passed.
		Assert.True(grillo.transform.parent == null && !grillo.active);
		Assert.False(obj("plataforma2__1").active);
		Assert.Equal(1, obj("plataforma2__1").transform.localScale.x);
		Assert.True(obj("plataforma3__2").active);
		var sprite = c<tk2dSprite>("plataforma1__0");
		sprite.color = new Color(1, 0, 0);
		sprite.renderer.material.shader = Shader.Find("psyco");
		// reActivar must restore the white color and the tk2d/BlendVertexColor shader that were
		// changed just above.
		hacer("send plataforma1__0 reActivar");
		Assert.True(sprite.color == new Color(1, 1, 1));
		Assert.Equal("tk2d/BlendVertexColor", sprite.renderer.material.shader.name);
	}

	[Fact]
	public void plataformaHongo()
	{
		correr();
		var p = c<plataforma>("plataforma3__2");
		p.effectoHongo = true;
		// 120 frames are 2 s at timeScale 1; during the effect the scale swings between about 1
		// and 1.72.
		var (menor, mayor) = escalas("plataforma3__2", 120);
		Assert.InRange(mayor, 1.7f, 1.73f);
		Assert.InRange(menor, 0.97f, 1.03f);
		p.effectoHongo = false;
		p.terminoEffectoHongo = true;
		// Once the effect ends, the scale returns to about 1 within 0.6 s.
		hasta(() => !p.terminoEffectoHongo, 0.6f);
		Assert.InRange(p.transform.localScale.x, 0.97f, 1.001f);
	}

	[Fact]
	public void limpieza()
	{
		correr("pref extraLifes 3", "wait 3.7");
		Assert.NotNull(obj("fireWorks"));
		Assert.True(obj("desactivarObj").active);
		// The times add up: fireWorks is gone between 3.7 and 4.1 s, destruirObj by 10.0 s, and
		// the valla and the active cannabis by 20.0 s.
		hacer("wait 0.4");
		Assert.Null(obj("fireWorks"));
		Assert.False(obj("desactivarObj").active);
		hacer("wait 5.9");
		Assert.Null(obj("destruirObj"));
		Assert.True(obj("cannabis").active && obj("valla") != null);
		hacer("wait 10");
		Assert.False(obj("cannabis").active);
		Assert.Null(obj("valla"));
	}

	[Fact]
	public void anchoDePlataformas()
	{
		// No scene is loaded: the objects are created bare, and only their names decide the
		// widths, with plataformaX giving 0.
		var d = new GameObject("destructor").AddComponent<destructorScheduler>();
		foreach (var (nombre, ancho) in new[] { ("plataformaGigante", 630), ("plataformaBanana", 420), ("plataformaDescanso", 2381), ("plataforma1__0", 129), ("plataforma2__3", 56), ("plataforma3", 35), ("plataformaX__1", 0) })
			Assert.Equal(ancho, d.hallarSizeXPlataforma(new GameObject(nombre)));
	}

	[Fact]
	public void hamburguesa()
	{
		correr("pref fx 1");
		hasta(() => obj("hamburguesa").transform.position.y > 270, 1);
		// Eating the burger turns the psyco effect on and brings the ray with its sound; when the
		// burger goes, the state becomes BAJON, the psyco effect ends and the bajon effect starts.
		hasta(() => heroe.estado == variableGlobal.HAMBURGUESA, 4);
		Assert.True(c<shaderScheduler>("shaderScheduler").psyco);
		Assert.NotNull(GameObject.Find("rayo(Clone)"));
		Assert.True(c<AudioSource>("rayoFx").isPlaying);
		hasta(() => obj("hamburguesa") == null, 3);
		Assert.Equal(variableGlobal.BAJON, heroe.estado);
		Assert.True(c<shaderScheduler>("shaderScheduler").hayBajon);
		Assert.False(c<shaderScheduler>("shaderScheduler").psyco);
		// When hamburguesa2 goes, the bajon effect ends, the recovery sound plays, and the burp
		// follows within 0.6 s, by which time the ray is gone.
		hasta(() => obj("hamburguesa2") == null, 4);
		Assert.False(c<shaderScheduler>("shaderScheduler").hayBajon);
		Assert.True(obj("recovery").active);
		Assert.True(c<AudioSource>("comioHamburguesaFx").isPlaying);
		Assert.False(c<AudioSource>("eructo").isPlaying);
		hasta(() => c<AudioSource>("eructo").isPlaying, 0.6f);
		Assert.Null(GameObject.Find("rayo(Clone)"));
	}

	[Fact]
	public void rayoSigueLaDistanciaYSeVa()
	{
		correr();
		hasta(() => GameObject.Find("rayo(Clone)") != null, 4);
		var rayo = GameObject.Find("rayo(Clone)");
		while (900 - x("criki") > 5)
		{
			// The ray's x follows the distance left to 900: at hero x 340, 560 * 4.3 / 560 + 0.5 =
			// 4.8.
			Assert.Equal((900 - x("criki")) * 4.3f / 560 + 0.5f, rayo.transform.position.x, 0.05);
			Host.Frame();
		}
		hasta(() => rayo == null, 0.05f);
		// Passed: the run slows to half; eaten: full speed again.
		hasta(() => heroe.estado == variableGlobal.BAJON, 1);
		var antes = x("criki");
		hacer("wait 1");
		// In the BAJON state the hero covers 150 a second; after hamburguesa2 it covers 300,
		// within 1 either way.
		Assert.Equal(150, x("criki") - antes, 1);
		hasta(() => obj("hamburguesa2") == null, 4);
		antes = x("criki");
		hacer("wait 1");
		Assert.Equal(300, x("criki") - antes, 1);
	}

	[Fact]
	public void caracolTerminaLaCarrera()
	{
		correr();
		hasta(() => Application.loadedLevelName == "GUIRanking", 15);
		var distancia = PlayerPrefs.GetFloat("scoreActual");
		// The distance at which the snail ends the run is saved as both the last and the best
		// score; a higher best already saved (99999.5) is kept.
		Assert.InRange(distancia, 2800, 3100);
		Assert.Equal(distancia, PlayerPrefs.GetFloat("miPuntaje"));
		correr("pref miPuntaje 99999.5");
		hasta(() => Application.loadedLevelName == "GUIRanking", 15);
		Assert.Equal(99999.5f, PlayerPrefs.GetFloat("miPuntaje"));
	}

	[Fact]
	public void saltoSobreElCaracol()
	{
		// An extra life is spent; the up arrow held or the jump button clicked lets the run go on.
		correr("pref extraLifes 1");
		hasta(() => PlayerPrefs.GetInt("extraLifes") == 0, 15);
		// The hold line keeps the up arrow down, so the hero clears the snail without an extra
		// life.
		correr("hold");
		hasta(() => x("criki") - x("caracol") > 300, 15);
		correr();
		hasta(() => Math.Abs(x("caracol") - x("criki")) < 30, 15);
		hacer("click jumpButton");
		hasta(() => x("criki") - x("caracol") > 300, 1);
		Assert.Equal("criki", Application.loadedLevelName);
		Assert.True(heroe.comenzar);
	}

	[Fact]
	public void caracolRuedaRebotaYSeVa()
	{
		jugar("criki", "send caracol setearYPlataforma 100", "wait 1");
		var caracol = obj("caracol").transform;
		var giro = caracol.rotation.eulerAngles.z;
		for (int tipo = 0; tipo < 5; tipo++)
		{
			hacer("send caracol setearVelocidad " + tipo);
			var antes = caracol.position.x;
			hacer("wait 1");
			// Each setearVelocidad type moves the snail left by that much per second, while it
			// bounces between y 148 and 177.
			Assert.Equal(new[] { 130, 180, 220, 300, 300 }[tipo], antes - caracol.position.x, 1);
			Assert.InRange(caracol.position.y, 148, 177);
		}
		// The five seconds of rolling add 1000 degrees to z.
		Assert.Equal(giro + 1000, caracol.rotation.eulerAngles.z, 1);
		c<caracol>("caracol").pausar = true;
		// The 12 paused seconds don't bring the snail's removal forward; once it resumes, it goes
		// between 14.9 and 15.1 s later.
		hacer("wait 12");
		Assert.NotNull(obj("caracol"));
		c<caracol>("caracol").pausar = false;
		hacer("wait 14.9");
		Assert.NotNull(obj("caracol"));
		hacer("wait 0.2");
		Assert.Null(obj("caracol"));
	}

	[Fact]
	public void cannabisSeRearma()
	{
		correr();
		var cannabis = obj("cannabis");
		cannabis.layer = 0;
		cannabis.GetComponent<BoxCollider>().enabled = false;
		cannabis.transform.localScale = new Vector3(0.2f, 0.2f, 1);
		// reset rearms the cannabis between 2.95 and 3.05 s: layer 8, collider on and scale 1.
		hacer("send cannabis reset", "wait 2.95");
		Assert.Equal(0, cannabis.layer);
		hacer("wait 0.1");
		Assert.Equal(8, cannabis.layer);
		Assert.True(cannabis.GetComponent<BoxCollider>().enabled);
		Assert.True(cannabis.transform.localScale.x == 1 && cannabis.transform.localScale.y == 1);
	}

	[Fact]
	public void cartelEntraYSale()
	{
		correr("send cartel correrCartel true");
		var cartel = c<cartel>("cartel");
		var t = cartel.transform;
		// The sign goes through states 2, 3 and 4, moving in to about x 100 and shrinking to about
		// 0.84. It holds state 4 for over 1.9 s, then goes back to state 0 at x 415.
		hasta(() => cartel.estado == 2, 1);
		Assert.InRange(t.localPosition.x, 90, 100);
		hasta(() => cartel.estado == 3, 1);
		Assert.InRange(t.localScale.x, 0.83f, 0.85f);
		hasta(() => cartel.estado == 4, 1);
		Assert.True(cartel.cartelFondo.isPlaying);
		Assert.InRange(t.localPosition.x, 95, 105);
		hacer("wait 1.9");
		Assert.Equal(4, cartel.estado);
		hasta(() => cartel.estado == 0, 0.5f);
		Assert.Equal(415, t.localPosition.x);
		cartel.desplazamientoCartel(30, 40);
		Assert.Equal(new Vector3(30, 40, 0).ToString(), cartel.cartelDesp.transform.localPosition.ToString());
		hacer("send cartelCannavis anular");
		Assert.Equal(5, c<cartelCannavis>("cartelCannavis").estado);
	}

	[Fact]
	public void tutorialSostieneACriki()
	{
		correr("wait 1.9");
		Assert.Equal(0, x("criki"));
		Assert.NotNull(obj("dobleSaltoTutorial"));
		// Giving the held hero an upward speed clears the tutorial within 0.2 s and sets the speed
		// back to 0.
		heroe.vYSpeed = 50;
		hacer("wait 0.2");
		Assert.Null(obj("dobleSaltoTutorial"));
		Assert.False(heroe.quedarseQuietoPorCaida);
		Assert.Equal(0, heroe.vYSpeed);
		hacer("wait 1");
		Assert.True(x("criki") > 250);
	}

	[Fact]
	public void animacionesPequenas()
	{
		jugar("criki", "pref miNombre2 Tomi", "wait 0");
		var roca = new List<float>();
		for (int i = 0; i < 9; i++)
		{
			Host.Frame();
			roca.Add(obj("roca").transform.position.y);
		}
		// The rock alternates between 0 and -40 each frame for seven frames, then stays at -20.
		Assert.Equal(new float[] { 0, -40, 0, -40, 0, -40, 0, -20, -20 }, roca);
		hacer("click helpSprite", "send music apareceDesaparecer", "wait 0.5");
		Assert.InRange(obj("music").transform.localPosition.x, -180, -173);
		var vida = obj("extraLifeBonus").transform;
		Assert.InRange(vida.localScale.x, 1.49f, 1.51f);
		// The bonus moves 360 a second from x 50, so after 0.5 s it is at 50 + 180 = 230.
		Assert.Equal(50 + 0.5f * 360, vida.position.x, 1);
		hacer("wait 1");
		Assert.InRange(vida.localScale.x, 1.45f, 1.5f);
		var (menor, mayor) = escalas("estrella", 180);
		Assert.InRange(menor, 1.149f, 1.151f);
		Assert.InRange(mayor, 1.2f, 1.21f);
		Assert.Equal("grillo_ojo_03", c<tk2dSprite>("ojosGrillo").spriteName);
		Assert.Equal("pestaneo2", c<tk2dSpriteAnimator>("ojosGrillo").actual.name);
		Assert.Equal("bicho_ojo_03", c<tk2dSprite>("bicho").spriteName);
		Assert.InRange(obj("music").transform.localPosition.x, -180, -173);
		hacer("wait 2");
		Assert.Equal("grillo_ojo_01", c<tk2dSprite>("ojosGrillo").spriteName);
		Assert.Equal("pestaneoBicho2", c<tk2dSpriteAnimator>("bicho").actual.name);
		// After two more seconds, the music button has slid out to -285 and the eye animations
		// have moved to their next clips.
		Assert.Equal(-285, obj("music").transform.localPosition.x);
	}
}
