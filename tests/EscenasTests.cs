/*
 * Drives whole scenes through the player and checks what they leave behind: the scene objects, the
 * saved prefs and the loaded level name. Each test starts a scene with jugar and a list of command
 * lines (pref, wait, type, click, send). It then adds more lines with hacer, or runs frames with
 * hasta until a condition holds. Finally it looks up objects and components by name through
 * Host.Buscar, active or not. The ranking test runs a local server on a free port and points the
 * WWW rewrite at it; the others keep the rewrite set by Juego, so no ranking server answers them.
 */
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>The sky level, the comic, the end of the demo, the name form, the ranking and the objects kept between scenes.</summary>
public class EscenasTests : Juego
{
	/// <summary>
	/// FindGameObjectsWithTag returns only objects active in the hierarchy, so a seed that has been
	/// deactivated or destroyed no longer counts.
	/// </summary>
	static int semillas() => GameObject.FindGameObjectsWithTag("premio").Count(o => o.name == "semilla(Clone)");

	[Fact]
	public void nivelDelCielo()
	{
		jugar("sky", "pref fx 1", "wait 0.1");
		var s = c<nubePlataformaScheduler>("nubePlataformaScheduler");
		var inicio = s.plataformaActual;
		hasta(() => s.plataformaActual != inicio, 1.1f);
		var nube = s.plataformaActual.transform.position;
		// 60 + 167 / 2 + 55 = 198.5 is the spacing rule checked in nubesYSemillas, applied to a
		// previous cloud at x 0 and a new cloud 167 wide.
		Assert.Equal(60 + 167 / 2f + 55, nube.x);
		Assert.Contains(nube.y, new[] { 86f, 0f });
		var crikiJS = c<criki>("criki");
		hacer("send nubePlataformaScheduler incrementarSemilla", "wait 0.1");
		// The counter is read from mostrado, so this passes only once the script has called Commit
		// with the new text.
		Assert.Equal("x1", c<tk2dTextMesh>("semillaContador(Clone)").mostrado);
		var planta = obj("animacionPlanta(Clone)");
		Assert.Equal(obj("criki").transform, planta.transform.parent);
		Assert.Equal(14, planta.transform.localPosition.x, 0.01);
		Assert.True(crikiJS.planta == 1 && c<AudioSource>("puffPlanta").isPlaying);
		hacer("wait 1");
		Assert.False(obj("explocionPlantaFx(Clone)").active);
		// The plant grows a stage at 3 and at 6 seeds; the explosion effect is active at each
		// step, and the 1.05 s wait lets the growth clip start before the stage is checked.
		foreach (var (cantidad, clip, etapa) in new[] { (3, "mediana", 2), (6, "grande", 3) })
		{
			while (s.cantSemillaTexto.mostrado != "x" + cantidad) hacer("send nubePlataformaScheduler incrementarSemilla");
			Assert.True(obj("explocionPlantaFx(Clone)").active);
			hacer("wait 1.05");
			Assert.Equal(clip, planta.GetComponent<tk2dSpriteAnimator>().actual.name);
			Assert.Equal(etapa, crikiJS.planta);
		}
		// From 6 seeds, four more make 10: an extra life is saved, the plant plays its explosion
		// clip, and the bonus and the sign appear while the counter is removed.
		hacer("send nubePlataformaScheduler incrementarSemilla", "send nubePlataformaScheduler incrementarSemilla", "send nubePlataformaScheduler incrementarSemilla", "send nubePlataformaScheduler incrementarSemilla", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("extraLifes"));
		Assert.Equal("explocion", planta.GetComponent<tk2dSpriteAnimator>().actual.name);
		Assert.NotNull(obj("extraLifeBonus(Clone)"));
		Assert.NotNull(obj("cartel(Clone)"));
		Assert.Null(obj("semillaContador(Clone)"));
		// The hero stands still while the plant explodes and moves on once it is gone.
		var x = obj("criki").transform.position.x;
		hacer("wait 0.5");
		Assert.Equal(x, obj("criki").transform.position.x);
		// This ends because a destroyed object compares equal to null through the stub's ==
		// operator.
		hasta(() => planta == null, 0.5f);
		hacer("wait 0.1");
		Assert.True(obj("criki").transform.position.x > x);
	}

	[Fact]
	public void nubesYSemillas()
	{
		// Each cloud ahead of the camera's left edge; never more than three seedless clouds in a row;
		// 13 seeds, then the sign and no more clouds.
		jugar("sky", "wait 0");
		var s = c<nubePlataformaScheduler>("nubePlataformaScheduler");
		GameObject nube = s.plataformaActual;
		int sinSemilla = 0, nubes = 0;
		// The limit of 200 clouds makes the loop end even if the sign never appears.
		while (obj("cartel(Clone)") == null && nubes < 200)
		{
			int antes = semillas();
			float anterior = nube.transform.position.x;
			hasta(() => s.plataformaActual != nube, 1.1f);
			nube = s.plataformaActual;
			nubes++;
			Assert.Equal(anterior + 60 + 55 + s.hallarSizeXPlataforma(nube.name) / 2, nube.transform.position.x, 0.01);
			Assert.True(nube.transform.position.x > x("tk2dCamera") - 240);
			// A new cloud that brought at least one new seed resets the run of seedless clouds to
			// 0.
			sinSemilla = semillas() > antes ? 0 : sinSemilla + 1;
			Assert.InRange(sinSemilla, 0, 3);
		}
		Assert.Equal(13, semillas());
		// The vectors are compared through ToString, so the check only goes to the precision that
		// ToString prints.
		Assert.Equal(new Vector3(nube.transform.position.x + 60, 40, 0).ToString(), obj("cartel(Clone)").transform.position.ToString());
		hacer("wait 3");
		Assert.Same(nube, s.plataformaActual);
	}

	[Fact]
	public void historieta()
	{
		jugar("comic", "pref music 1", "wait 0.1");
		Assert.False(c<AdMobController>("admob").bannerVisible);
		Assert.True(c<AudioSource>("musicaComic").isPlaying);
		// The times add up: comic2 is still transparent at 4.4 s, opaque by 6.5 s, still on the
		// comic at 7.8 s, and at criki by 8.0 s.
		hacer("wait 4.4");
		Assert.Equal(0, c<tk2dSprite>("comic2").color.a);
		hacer("wait 2.1");
		Assert.True(c<tk2dSprite>("comic2").color.a >= 1);
		hacer("wait 1.3");
		Assert.Equal("comic", Application.loadedLevelName);
		hacer("wait 0.2");
		Assert.Equal("criki", Application.loadedLevelName);
		// The second run starts from home: the music stays silent, and skipping at the end of the
		// comic leads to GUIRanking and clears the desdeHome pref.
		jugar("comic", "pref desdeHome 1", "wait 0.1");
		Assert.False(c<AudioSource>("musicaComic").isPlaying);
		c<comic>("comic").finalHistorieta = true;
		hacer("send comic onSkip", "wait 0.02");
		Assert.Equal("GUIRanking", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("desdeHome"));
	}

	[Fact]
	public void finDelDemo()
	{
		jugar("endDemo", "wait 9.9");
		// The level changes between 9.9 and 10.1 s after endDemo starts.
		Assert.Equal("endDemo", Application.loadedLevelName);
		hacer("wait 0.2");
		Assert.Equal("home", Application.loadedLevelName);
	}

	[Fact]
	public void nombreYPais()
	{
		// Tom is typed first, then clicking the name field and typing i appends to it, which gives
		// the Tomi saved at okButton.
		jugar("criki", "wait 0.1", "type Tom", "wait 0.1", "click textoUser", "type i", "wait 0.1");
		Assert.True(obj("okButton").active);
		Assert.False(obj("lista").active);
		hacer("click countrySelector");
		Assert.True(obj("lista").active);
		hacer("click Uruguay");
		Assert.False(obj("lista").active);
		Assert.Equal("Uruguay", c<tk2dTextMesh>("countrySelector").mostrado);
		hacer("click okButton");
		Assert.Equal("Tomi", PlayerPrefs.GetString("miNombre2"));
		Assert.Equal("Uruguay", PlayerPrefs.GetString("miBandera"));
		Assert.Null(obj("nombrePaisField"));
		Assert.True(c<helpMenu>("helpSprite").triggerClickHabilitado);
	}

	[Fact]
	public void listaDePaises()
	{
		// 17 countries first, the separator, then the 190 others sorted; the separator can't be picked.
		jugar("criki", "wait 0.1", "click countrySelector");
		var lista = obj("componentLista").transform;
		var nombres = Enumerable.Range(0, lista.childCount).Select(i => lista.GetChild(i).name).ToArray();
		// 17 countries, the separator and 190 others make 208 children.
		Assert.Equal(208, nombres.Length);
		Assert.Equal(new[] { "Argentina", "Austria" }, nombres.Take(2));
		Assert.Equal("---MORE COUNTRIES--", nombres[17]);
		Assert.Equal(nombres.Skip(18).OrderBy(n => n), nombres.Skip(18));
		// Rows step down 0.06 from -0.28, so child 207 sits at -0.28 - 12.42 = -12.70.
		Assert.Equal(-0.28f - 0.06f * 207, lista.GetChild(207).position.y, 0.001);
		hacer("click ---MORE COUNTRIES--");
		Assert.NotEqual("---MORE COUNTRIES--", c<tk2dTextMesh>("countrySelector").mostrado);
	}

	/// <summary>
	/// Binding port 0 makes the system pick an unused port; the listener is stopped so that the
	/// ranking server can take that port.
	/// </summary>
	static int puertoLibre()
	{
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		var puerto = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return puerto;
	}

	[Fact]
	public void ranking()
	{
		var puerto = puertoLibre();
		using var servidor = RankingServer.Start(puerto, Path.Combine(AppContext.BaseDirectory, "ranking.txt"));
		// This replaces the rewrite set in the Juego constructor, so requests to the studio
		// address reach this server instead of port 9.
		Environment.SetEnvironmentVariable("WWW_REWRITE", "https://studio.example/=http://127.0.0.1:" + puerto + "/");
		// The score 320.4 is shown as 320 and the distance 150.5 as 150.5; the other expected
		// names and numbers come from the served ranking.txt.
		jugar("GUIRanking", "pref miNombre2 Tomi", "pref miPuntaje 320.4", "pref scoreActual 150.5", "wait 0.1");
		Assert.Equal(new[] { "Uruguay", "Brazil", "Argentina", "Spain", "Japan" }, Enumerable.Range(0, 5).Select(i => c<tk2dSprite>("bandera" + i).spriteName));
		Assert.Equal("950", c<tk2dTextMesh>("puntajePais0").mostrado);
		Assert.Equal("220", c<tk2dTextMesh>("puntajePais4").mostrado);
		Assert.Equal(new[] { "tomi", "ana", "luis", "eva", "juan" }, Enumerable.Range(0, 5).Select(i => c<tk2dTextMesh>("persona" + i).mostrado));
		Assert.Equal("85", c<tk2dTextMesh>("personaPuntaje4").mostrado);
		Assert.Equal("Uruguay", c<tk2dSprite>("miBandera").spriteName);
		Assert.Equal("Uruguay", c<tk2dTextMesh>("miBanderaTexto").mostrado);
		Assert.Equal("Tomi", c<tk2dTextMesh>("miPersona").mostrado);
		Assert.Equal("320", c<tk2dTextMesh>("score").mostrado);
		Assert.Equal("150.5", c<tk2dTextMesh>("km").mostrado);
	}

	[Fact]
	public void rankingSinServidor()
	{
		// No server answering: the ranking isn't built, the local player's fields are.
		jugar("GUIRanking", "pref miNombre2 Tomi", "wait 1");
		Assert.Null(c<tk2dSprite>("bandera0").spriteName);
		Assert.Equal("", c<tk2dTextMesh>("persona0").mostrado);
		Assert.Equal("Tomi", c<tk2dTextMesh>("miPersona").mostrado);
		Assert.Equal("Uruguay", c<tk2dSprite>("miBandera").spriteName);
		// A failed request must leave no exception logged by the scripts and must not change the
		// level.
		Assert.Empty(Host.errores);
		Assert.Equal("GUIRanking", Application.loadedLevelName);
	}

	[Fact]
	public void objetoPersistente()
	{
		jugar("home", "wait 0.1");
		var anuncio = obj("admob");
		// The wait lets frames run so that the load happens; the kept admob object must then be
		// the very same instance, with its banner hidden.
		Application.LoadLevel("comic");
		hacer("wait 0.1");
		Assert.Null(obj("homeScheduler"));
		Assert.Same(anuncio, obj("admob"));
		Assert.False(anuncio.GetComponent<AdMobController>().bannerVisible);
	}
}
