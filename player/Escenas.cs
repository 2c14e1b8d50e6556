/*
 * Builds each scene out of plain objects: construir picks a builder by scene name and builds
 * nothing for a name it does not list. nuevo makes a named object under an optional parent, con
 * adds a component and hands it back, and caja adds a box collider, so most lines chain these
 * three. Where an object stands in the hierarchy decides which camera it is seen through, and so
 * where a press on it lands on screen.
 */
using UnityEngine;

/// <summary>
/// The game's scenes, built as the engine loads them: the objects that the scripts find by name,
/// with the first commit's scripts on them and the inspector references they need. Heads-up
/// objects stand under the front camera, the jump button under the camera that follows criki.
/// </summary>
public static class Escenas
{
	public static void construir(string nombre)
	{
		// Every requested scene is logged, including names no case matches.
		Console.WriteLine("scene " + nombre);
		switch (nombre)
		{
			case "criki": nivel(); break;
			case "sky": cielo(); break;
			case "comic": historieta(); break;
			case "endDemo": nuevo("endDemo", 0, 0).con<endDemo>(); break;
			case "home": menu(); break;
			case "GUIRanking": ranking(); break;
		}
	}

	/// <summary>
	/// The parent is set before the position, so x, y and z stay local offsets from padre.
	/// </summary>
	static GameObject nuevo(string nombre, float x, float y, float z = 0, GameObject padre = null)
	{
		var o = new GameObject(nombre);
		if (padre != null) o.transform.parent = padre.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	static T con<T>(this GameObject o) where T : Component => o.AddComponent<T>();

	/// <summary>
	/// The box is ancho by alto and one unit deep, its centre raised by centroY; at scale 1,
	/// cuerpoCollider's 40 by 60 box with centroY 30 spans y 0 to 60 above criki.
	/// </summary>
	static GameObject caja(this GameObject o, float ancho, float alto, float centroY = 0)
	{
		var c = o.con<BoxCollider>();
		c.size = new Vector3(ancho, alto, 1);
		c.center = new Vector3(0, centroY, 0);
		return o;
	}

	/// <summary>
	/// The child's name is the one criki.playSonido and sceneScheduler.playPista look up with
	/// transform.Find.
	/// </summary>
	static AudioSource sonido(string nombre, GameObject padre) => nuevo(nombre, 0, 0, 0, padre).con<AudioSource>();

	/// <summary>
	/// An empty clip with only a name and a length, which is all Animation needs to time it.
	/// </summary>
	static AnimationClip clip(string nombre, float largo) => new AnimationClip { name = nombre, length = largo };

	static GameObject ancho(string nombre, float x, float y, float medida)
	{
		var o = nuevo(nombre, x, y);
		o.con<Renderer>().bounds.size = new Vector3(medida, 40, 0);
		return o;
	}

	/// <summary>
	/// Cameras sit 10 units back on z and look along +z, so a smaller z is nearer the camera.
	/// </summary>
	static GameObject camara(string nombre, GameObject padre = null)
	{
		var o = nuevo(nombre, 0, 0, -10, padre);
		o.con<Camera>().backgroundColor = new Color(150 / 255f, 216 / 255f, 1);
		return o;
	}

	static void servicios()
	{
		nuevo("googleAnalyticHelper", 0, 0).con<GoogleAnalyticsHelper>();
		nuevo("fbScheduler", 0, 0).con<fbScheduler>();
		nuevo("connectionFB", 0, 0).con<tk2dSprite>();
	}

	/// <summary>The level: the run, its scenery and items, the help, the countdown and, on a first play, the name form.</summary>
	static void nivel()
	{
		// A first play is told by the missing "miNombre2" key.
		bool primeraVez = !PlayerPrefs.HasKey("miNombre2");
		// The help pauses the game; on a first play the name form comes first and the game runs.
		Time.timeScale = primeraVez ? 1 : 0;
		var heroe = nuevo("criki", 0, 0);
		var crikiJS = heroe.con<criki>();
		// criki.Update moves criki only while this is false, so criki stays still even after the
		// run starts.
		crikiJS.quedarseQuietoPorCaida = true;
		nuevo("dobleSaltoTutorial", 0, 0).con<dobleSaltoTutorial>();
		nuevo("cuerpoCollider", 0, 0, 0, heroe).caja(40, 60, 30).con<cuerpoCollider>();
		sonido("eructo", heroe);
		// A child of criki, so it follows the run; the tag lets Camera.main find it.
		var tkCamera = camara("tk2dCamera", heroe);
		tkCamera.tag = "MainCamera";
		// Seen through tkCamera, (180, -120, -5) minus the camera's (0, 0, -10) plus (240, 160, 0)
		// gives the screen point (420, 40, 5), low on the right of the 480 by 320 screen.
		nuevo("jumpButton", 180, -120, 5, tkCamera).caja(60, 60);
		// Not under criki, so the heads-up objects placed under it keep their place on screen.
		var frontal = camara("tk2dCameraFijaFrontal");

		// This exact name is what criki.efectos and sceneScheduler.restablecerCameraEffect pass to
		// GameObject.Find.
		nuevo("shaderScheduler", 0, 0).con<shaderScheduler>();
		nuevo("plataformaScheduler", 0, 0).con<plataformaScheduler>();
		nuevo("destructorScheduler", 0, 0).con<destructorScheduler>().camaraTk2d = tkCamera;
		var escena = nuevo("sceneScheduler", 0, 0);
		sonido("rayoFx", escena);
		sonido("comioHamburguesaFx", escena);
		// Kept off until habilitarTexto switches on a child of this name.
		nuevo("recovery", 0, 80, 5, escena).active = false;
		var sceneJS = escena.con<sceneScheduler>();
		// sceneScheduler.Update sets comenzar on this and on cambioEstacionJS when the run begins,
		// so both references must be set here.
		sceneJS.crikiJS = crikiJS;

		var estacion = nuevo("cambioEstacion", 0, 0).con<cambioEstacion>();
		sceneJS.cambioEstacionJS = estacion;
		estacion.crikiJS = crikiJS;
		estacion.camaraMain = tkCamera.GetComponent<Camera>();
		estacion.nube = nuevo("nubes", 0, 120, 20, tkCamera).con<tk2dSprite>();
		estacion.nube.SetSprite("nubes_dia");
		var sol = nuevo("solLuna", 6, -34, 20, tkCamera);
		estacion.solLuna = sol.con<tk2dSprite>();
		estacion.solLuna.SetSprite("sol_dia_01");
		sol.con<Animation>();
		estacion.solLunaObj = sol;
		estacion.lunaAnim = clip("lunaAnim", 3);
		estacion.solAmanecer = clip("solAmanecer", 3);
		estacion.solAtardecer = clip("solAtardecer", 3);
		estacion.lunaSaleAnim = clip("lunaSaleAnim", 3);
		estacion.luciernagas = nuevo("luciernagas", 0, 0, 10, tkCamera);
		estacion.backPais = nuevo("backPais", 0, 0, 30, tkCamera).con<tk2dSprite>();
		estacion.pasto = ancho("pasto", 0, -100, 600);
		estacion.pasto.con<pasto>().tkCamera = tkCamera;
		estacion.pastoFrente = ancho("pastoFrente", 0, -120, 600);
		estacion.pastoFrente.con<pastoFrente>().tkCamera = tkCamera;
		ancho("flores", 0, -90, 500).con<flores>().tkCamera = tkCamera;

		var primera = plataforma("plataforma1__0", 0, 129);
		nuevo("reja", 20, 20, 0, primera).tag = "objetos";
		nuevo("miniGrillo", 0, 20, 0, primera);
		var agrandada = plataforma("plataforma2__1", 300, 56);
		// Collider boxes scale with localScale, so this platform, 56 wide, collides 84 wide;
		// criki.restablecerSize sets its x scale back to 1.
		agrandada.transform.localScale = new Vector3(1.5f, 1, 1);
		agrandada.GetComponent<plataforma>().cambioSize = true;
		plataforma("plataforma3__2", 150, 35).GetComponent<plataforma>().esCielo = true;

		// The way: a burger out of reach, one to eat, then a snail.
		nuevo("hamburguesa", 900, 200).caja(40, 40).con<hamburguesa>();
		nuevo("hamburguesa2", 1500, 0).caja(40, 40).con<hamburguesa>();
		nuevo("caracol", 4500, 50).caja(40, 40).con<caracol>();
		var premio = nuevo("cannabis", 200, 300).caja(30, 30);
		premio.tag = "premio";
		premio.con<cannabis>();
		nuevo("valla", 400, -20).tag = "objetos";
		nuevo("desactivarObj", 200, 150).con<desactivarObj>();
		nuevo("destruirObj", 0, 150).con<destruirObj>().comenzar = true;
		nuevo("fireWorks", 0, 200).con<fireWorks>();
		nuevo("estrella", 100, 220).con<estrella>();
		nuevo("extraLifeBonus", 50, 100).con<extraLifeBonus>();
		nuevo("roca", 700, -20).con<moverRoca>();
		var ojos = nuevo("ojosGrillo", 0, 40, 0, heroe);
		ojos.con<tk2dSprite>();
		ojos.con<pestaneoGrillo>().myAnimator = ojos.con<tk2dSpriteAnimator>();
		var bicho = nuevo("bicho", 600, 0);
		bicho.con<tk2dSprite>();
		bicho.con<pestaneoBicho>().myAnimator = bicho.con<tk2dSpriteAnimator>();

		nuevo("music", -285, 130, 5, frontal).con<music>();
		var cartelObj = nuevo("cartel", 415, 0, 5, frontal);
		var cartelJS = cartelObj.con<cartel>();
		cartelJS.cartelFondo = cartelObj.con<Animation>();
		cartelJS.cartelFondo.clip = clip("cartelFondo", 0.5f);
		cartelJS.cartelDesp = nuevo("cartelDesp", 0, 0, 0, cartelObj);
		nuevo("cartelCannavis", 415, -40, 5, frontal).con<cartelCannavis>();
		servicios();

		// startNumberos writes to the tk2dTextMesh on its own object, so both go on number; it
		// shows 3, 2 and 1, then sets sceneScheduler.comenzar and hides number.
		var numero = nuevo("number", 0, 60, 5, frontal);
		numero.con<tk2dTextMesh>();
		numero.con<startNumberos>();
		var help = nuevo("helpSprite", 0, 0, 5, frontal).caja(300, 200).con<helpMenu>();
		if (!primeraVez)
		{
			// Not a first play: the help is the game's own and no name form is built.
			help.esHelpDelJuego = true;
			return;
		}
		help.avisarStartNumeros = true;
		help.triggerClickHabilitado = false;
		// At z 3 the form is nearer the front camera than the help at z 5, so a raycast through
		// both hits the form's boxes first.
		var form = nuevo("nombrePaisField", 0, 0, 3, frontal);
		var campo = form.con<nombrePaisField>();
		campo.textoMesh = nuevo("textoUser", -60, 60, 0, form).caja(160, 30).con<tk2dTextMesh>();
		campo.countryText = nuevo("countrySelector", -60, 20, 0, form).caja(160, 30).con<tk2dTextMesh>();
		campo.okButton = nuevo("okButton", -60, -20, 0, form).caja(60, 30);
		campo.lista = nuevo("lista", 100, 100, -1, form);
		campo.componentLista = nuevo("componentLista", 0, 0, 0, campo.lista).transform;
	}

	/// <summary>
	/// Every platform stands at y -40, its box medida wide and 20 high.
	/// </summary>
	static GameObject plataforma(string nombre, float x, float medida)
	{
		var o = nuevo(nombre, x, -40).caja(medida, 20);
		o.con<tk2dSprite>();
		o.con<plataforma>();
		return o;
	}

	/// <summary>The cloud level.</summary>
	static void cielo()
	{
		// Here criki runs from the first frame: comenzar is on and quedarseQuietoPorCaida stays
		// false.
		var heroe = nuevo("criki", 0, 100);
		heroe.con<criki>().comenzar = true;
		heroe.con<tk2dSpriteAnimator>().clips = new[] { new tk2dSpriteAnimationClip { name = "corre", loop = true } };
		sonido("puffPlanta", heroe);
		var tkCamera = camara("tk2dCamera", heroe);
		tkCamera.tag = "MainCamera";
		var nubes = nuevo("nubePlataformaScheduler", 0, 0).con<nubePlataformaScheduler>();
		nubes.posY = 40;
		nubes.plataformaActual = nuevo("nube1", 0, 40);
		nubes.nubes = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// i % 3 + 1 names the four spare clouds nube1, nube2, nube3 and nube1, all inactive at
			// the start.
			nubes.nubes[i] = nuevo("nube" + (i % 3 + 1), 0, 40);
			nubes.nubes[i].active = false;
		}
		nubes.cantSemillaTexto = nuevo("semillaContador(Clone)", -200, 140, 5, tkCamera).con<tk2dTextMesh>();
	}

	static void anuncio()
	{
		// An admob object already present is kept, so no second one is made.
		if (GameObject.Find("admob") != null) return;
		var admob = nuevo("admob", 0, 0);
		admob.con<AdMobController>();
		admob.con<persistirObj>();
	}

	static void historieta()
	{
		anuncio();
		var c = nuevo("comic", 0, 0).con<comic>();
		c.comic2 = nuevo("comic2", 0, 0).con<tk2dSprite>();
		c.comic2.color = new Color(1, 1, 1, 0);
		c.audioComic = sonido("musicaComic", c.gameObject);
	}

	/// <summary>The menu.</summary>
	static void menu()
	{
		anuncio();
		nuevo("homeScheduler", 0, 0).con<home>();
		camara("tk2dCameraFijaFrontal");
		servicios();
		nuevo("humo", 0, 0).con<ParticleSystem>();
		nuevo("fire", 0, 0).con<ParticleSystem>();
	}

	static void ranking()
	{
		nuevo("rankingScheduler", 0, 0).con<rankingScheduler>();
		// This scene does not call servicios, so it adds its own fbScheduler.
		nuevo("fbScheduler", 0, 0).con<fbScheduler>();
		var p = nuevo("paises", 0, 0).con<paises>();
		p.banderas = filas<tk2dSprite>("bandera");
		p.puntajePaisText = filas<tk2dTextMesh>("puntajePais");
		p.personaText = filas<tk2dTextMesh>("persona");
		p.personaPuntajesText = filas<tk2dTextMesh>("personaPuntaje");
		p.scoreText = nuevo("score", 0, 0).con<tk2dTextMesh>();
		p.kmText = nuevo("km", 0, 0).con<tk2dTextMesh>();
		p.miPersonaText = nuevo("miPersona", 0, 0).con<tk2dTextMesh>();
		p.miBanderaText = nuevo("miBanderaTexto", 0, 0).con<tk2dTextMesh>();
		p.miBandera = nuevo("miBandera", 0, 0).con<tk2dSprite>();
	}

	static T[] filas<T>(string nombre) where T : Component
	{
		var filas = new T[5];
		// Five rows, each 30 lower than the last: row 0 at y 0 down to row 4 at y -120.
		for (int i = 0; i < 5; i++) filas[i] = nuevo(nombre + i, 0, -30 * i).con<T>();
		return filas;
	}

	/// <summary>The shop, as the game instantiates it: from the menu in home, in game elsewhere.</summary>
	public static void tienda()
	{
		var shop = nuevo("shop(Clone)", 0, 0, -9);
		shop.con<AudioSource>();
		var s = shop.con<shopScheduler>();
		// The shop counts as opened from the menu only when the loaded scene is home.
		s.shopDesdeMenu = Application.loadedLevelName == "home";
		s.anim = shop.con<Animation>();
		s.anim.clip = clip("fbzchico", 1);
		s.couponCode = nuevo("couponCode", 0, -60, 0, shop);
		s.couponCode.active = false;
		s.botonShareFB = nuevo("botonShareFB", 0, -100, 0, shop);
		s.boton10FB = nuevo("boton10FB", 0, -100, 0, shop);
		s.boton20FB = nuevo("boton20FB", 0, -100, 0, shop);
	}
}
