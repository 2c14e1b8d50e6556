using System.Globalization;
using UnityEngine;

/// <summary>
/// The user's input, one command a line: wait S, click OBJ, hold (the up arrow), release, type TEXT,
/// pref KEY VALUE, send OBJ METHOD [ARG], show OBJ, shop, offline. The scene is built at the first
/// command that is not a pref.
/// </summary>
public class Jugador
{
	readonly string escena;
	bool cargada;

	public Jugador(string escena)
	{
		Host.Reset();
		Host.construirEscena = Escenas.construir;
		this.escena = escena;
	}

	public void ejecutar(string linea)
	{
		var partes = linea.Trim().Split(' ', 2);
		string orden = partes[0], resto = partes.Length > 1 ? partes[1] : "";
		if (orden == "pref")
		{
			var p = resto.Split(' ', 2);
			var v = valor(p[1]);
			if (v is int i) PlayerPrefs.SetInt(p[0], i);
			else if (v is float f) PlayerPrefs.SetFloat(p[0], f);
			else PlayerPrefs.SetString(p[0], p[1]);
			return;
		}
		if (orden == "") return;
		if (!cargada) { cargada = true; Host.Cargar(escena); }
		try { comando(orden, resto, linea); }
		catch (Exception e) when (e is NullReferenceException or FormatException or IndexOutOfRangeException) { Console.WriteLine("can't do: " + linea); }
	}

	void comando(string orden, string resto, string linea)
	{
		switch (orden)
		{
			case "wait": for (int i = 0; i < float.Parse(resto, CultureInfo.InvariantCulture) * 60; i++) Host.Frame(); break;
			case "click": pulsar(Host.Buscar(resto)); Host.Frame(); break;
			case "hold": Input.Tecla(KeyCode.UpArrow, true); break;
			case "release": Input.Tecla(KeyCode.UpArrow, false); break;
			case "type": TouchScreenKeyboard.ultimo?.text += resto; break;
			case "send":
				var s = resto.Split(' ', 3);
				// Only a paid answer of the store or of the payment server ends a purchase.
				if (s[1] == "finalizacionCompra") { Console.WriteLine("can't do: " + linea); break; }
				Host.Buscar(s[0]).SendMessage(s[1], s.Length > 2 ? valor(s[2]) : null);
				break;
			case "show": Console.WriteLine(mostrar(Host.Buscar(resto))); break;
			case "shop": Escenas.tienda(); Host.Frame(); break;
			case "offline": Application.internetReachability = NetworkReachability.NotReachable; break;
			default: Console.WriteLine("unknown command: " + linea); break;
		}
	}

	static object valor(string texto)
	{
		if (int.TryParse(texto, out var i)) return i;
		if (float.TryParse(texto, NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) return f;
		if (bool.TryParse(texto, out var b)) return b;
		return texto;
	}

	// A press where the object is seen through the camera it stands under.
	static void pulsar(GameObject o)
	{
		var t = o.transform;
		while (t.GetComponent<Camera>() == null) t = t.parent;
		Input.Pulsar(t.GetComponent<Camera>().WorldToScreenPoint(o.transform.position));
	}

	static string mostrar(GameObject o)
	{
		if (o == null) return "none";
		var sprite = o.GetComponent<tk2dSprite>();
		var camara = o.GetComponent<Camera>();
		return $"{o.name} active={o.activeInHierarchy} position={o.transform.position} scale={o.transform.localScale} sprite={sprite?.spriteName} text={o.GetComponent<tk2dTextMesh>()?.mostrado}"
			+ (sprite != null ? $" color={sprite.color}" : "") + (camara != null ? $" backgroundColor={camara.backgroundColor}" : "");
	}
}
