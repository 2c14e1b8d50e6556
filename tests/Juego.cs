using UnityEngine;
using Xunit;

// The engine's state is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs a scene through the player, with the user's input as command lines.</summary>
public abstract class Juego
{
	protected readonly StringWriter log = new StringWriter();
	Jugador jugador;

	protected Juego()
	{
		Console.SetOut(log);
		// No ranking server answers unless a test starts one.
		Environment.SetEnvironmentVariable("WWW_REWRITE", "https://studio.example/=http://127.0.0.1:9/");
	}

	protected void jugar(string escena, params string[] lineas)
	{
		jugador = new Jugador(escena);
		hacer(lineas);
	}

	protected void hacer(params string[] lineas)
	{
		foreach (var l in lineas) jugador.ejecutar(l);
	}

	/// <summary>The level with a player who has played before, started from the help; prefs go first.</summary>
	protected void correr(params string[] lineas)
	{
		jugar("criki", lineas.Where(l => l.StartsWith("pref")).Append("pref miNombre2 Tomi").Append("click helpSprite")
			.Concat(lineas.Where(l => !l.StartsWith("pref"))).ToArray());
	}

	protected static GameObject obj(string nombre) => Host.Buscar(nombre);
	protected static T c<T>(string nombre) where T : Component => Host.Buscar(nombre).GetComponent<T>();
	protected static float x(string nombre) => obj(nombre).transform.position.x;

	/// <summary>The least and the greatest x scale of the object over that many frames.</summary>
	protected static (float menor, float mayor) escalas(string nombre, int frames)
	{
		float menor = float.MaxValue, mayor = float.MinValue;
		for (int i = 0; i < frames; i++)
		{
			Host.Frame();
			menor = Math.Min(menor, obj(nombre).transform.localScale.x);
			mayor = Math.Max(mayor, obj(nombre).transform.localScale.x);
		}
		return (menor, mayor);
	}

	/// <summary>Runs frames until the condition holds, for at most that many seconds.</summary>
	protected static void hasta(Func<bool> condicion, float segundos)
	{
		for (int i = 0; i < segundos * 60 && !condicion(); i++) Host.Frame();
		Assert.True(condicion());
	}
}
