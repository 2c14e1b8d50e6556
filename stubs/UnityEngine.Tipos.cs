// Stand-in for the Unity engine (UnityEngine), continued: values, the clock, the device's input,
// cameras, raycasts, the player's preferences, resources, animation, sound, the web and Android calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 back => new Vector3(0, 0, -1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
		public static bool operator !=(Color x, Color y) => !(x == y);
		public override string ToString() => $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})";
	}

	public struct Bounds { public Vector3 size; }

	/// <summary>A ray from origin along +z, the way the cameras look.</summary>
	public struct Ray
	{
		public Vector3 origin;
		public Ray(Vector3 origin) => this.origin = origin;
	}

	public struct RaycastHit { public Transform transform; }

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Random
	{
		static readonly System.Random azar = new System.Random();
		public static int Range(int min, int max) => azar.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object mensaje) => Console.WriteLine(mensaje);
	}

	/// <summary>The player's preferences, held in memory for the process.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> valores = new Dictionary<string, object>();
		public static int GetInt(string clave) => valores.TryGetValue(clave, out var v) && v is int i ? i : 0;
		public static float GetFloat(string clave) => valores.TryGetValue(clave, out var v) && v is float f ? f : 0;
		public static string GetString(string clave) => valores.TryGetValue(clave, out var v) && v is string s ? s : "";
		public static void SetInt(string clave, int valor) => valores[clave] = valor;
		public static void SetFloat(string clave, float valor) => valores[clave] = valor;
		public static void SetString(string clave, string valor) => valores[clave] = valor;
		public static bool HasKey(string clave) => valores.ContainsKey(clave);
	}

	public enum KeyCode { UpArrow }

	/// <summary>The device: the player presses the screen and holds or releases keys.</summary>
	public static class Input
	{
		static bool pulsado;
		static readonly HashSet<KeyCode> teclas = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; private set; }
		public static bool GetMouseButtonDown(int boton) => boton == 0 && pulsado;
		public static bool GetKey(KeyCode tecla) => teclas.Contains(tecla);
		/// <summary>A press on that screen point, seen on the next frame only.</summary>
		public static void Pulsar(Vector3 punto) { mousePosition = punto; pulsado = true; }
		public static void Tecla(KeyCode tecla, bool abajo) { if (abajo) teclas.Add(tecla); else teclas.Remove(tecla); }
		internal static void finDeFrame() => pulsado = false;
		internal static void soltarTodo() { pulsado = false; teclas.Clear(); }
	}

	/// <summary>A camera sees 240 units either side of its centre and 160 above and below (a 480 x 320 screen).</summary>
	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public static Camera main => Host.objetos.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
		public Ray ScreenPointToRay(Vector3 p) => new Ray(transform.position + new Vector3(p.x - 240, p.y - 160, 0));
		public Vector3 WorldToScreenPoint(Vector3 p) => p - transform.position + new Vector3(240, 160, 0);
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center, size = new Vector3(1, 1, 1);
		internal (Vector3 min, Vector3 max) caja()
		{
			var s = transform.localScale;
			var c = transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
			var m = new Vector3(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2, Math.Abs(size.z * s.z) / 2);
			return (c - m, c + m);
		}
	}

	public class BoxCollider : Collider { }

	public static class Physics
	{
		/// <summary>The nearest box along z that holds the ray's x and y; between equals, the one whose centre is nearest.</summary>
		public static bool Raycast(Ray rayo, out RaycastHit hit, float distancia)
		{
			hit = default;
			var o = rayo.origin;
			float mejor = float.MaxValue, mejorCentro = float.MaxValue;
			foreach (var c in Host.colliders())
			{
				var (a, b) = c.caja();
				if (o.x < a.x || o.x > b.x || o.y < a.y || o.y > b.y || b.z < o.z || a.z > o.z + distancia) continue;
				float d = Math.Max(0, a.z - o.z), dx = (a.x + b.x) / 2 - o.x, dy = (a.y + b.y) / 2 - o.y, centro = dx * dx + dy * dy;
				if (d < mejor || d == mejor && centro < mejorCentro) { mejor = d; mejorCentro = centro; hit.transform = c.transform; }
			}
			return hit.transform != null;
		}
	}

	public enum RuntimePlatform { Android }
	public enum SystemLanguage { English }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static SystemLanguage systemLanguage => SystemLanguage.English;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>The scene loads at the end of the frame.</summary>
		public static void LoadLevel(string nivel) => Host.nivelPedido = nivel;
		/// <summary>No browser here: the script is written to the log.</summary>
		public static void ExternalEval(string script) => Debug.Log("ExternalEval " + script);
	}

	/// <summary>Prefabs are the project's Resources/NAME.prefab files: an optional "tag T" line, then one component type name a line.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, GameObject> cargados = new Dictionary<string, GameObject>();
		public static Object Load(string nombre)
		{
			if (cargados.TryGetValue(nombre, out var p)) return p;
			var ruta = Path.Combine(AppContext.BaseDirectory, "Resources", nombre + ".prefab");
			if (!File.Exists(ruta)) return null;
			p = new GameObject(nombre, false);
			foreach (var linea in File.ReadAllLines(ruta).Select(l => l.Trim()).Where(l => l != ""))
				if (linea.StartsWith("tag ")) p.tag = linea.Substring(4);
				else p.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetTypes().FirstOrDefault(t => t.Name == linea && typeof(Component).IsAssignableFrom(t))).First(t => t != null));
			return cargados[nombre] = p;
		}
	}

	public class AnimationClip : Object { public float length; }
	public class AnimationState { public float speed = 1; internal AnimationClip clip; }

	/// <summary>Plays clips by time: a clip plays for its length divided by its state's speed.</summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		readonly Dictionary<string, AnimationState> estados = new Dictionary<string, AnimationState>();
		AnimationState actual;
		float progreso;
		public AnimationState this[string nombre] => estados.TryGetValue(nombre, out var e) ? e : estados[nombre] = new AnimationState();
		public bool Play() => Play(clip.name);
		public bool Play(string nombre)
		{
			var e = this[nombre];
			if (clip != null && clip.name == nombre) e.clip = clip;
			if (e.clip == null) return false;
			actual = e;
			progreso = 0;
			return true;
		}
		public bool isPlaying => actual != null && progreso < actual.clip.length;
		void Update() { if (actual != null) progreso += Time.deltaTime * actual.speed; }
	}

	public class AudioSource : Behaviour
	{
		// A sound plays for one second.
		float inicio = float.NaN;
		public void Play() => inicio = Time.time;
		public bool isPlaying => Time.time - inicio < 1;
	}

	public class Renderer : Component
	{
		public Bounds bounds;
		public Material material = new Material();
	}

	public class Material { public Shader shader; }

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> todos = new Dictionary<string, Shader>();
		public static Shader Find(string nombre) => todos.TryGetValue(nombre, out var s) ? s : todos[nombre] = new Shader { name = nombre };
	}

	public class ParticleSystem : Component { public bool enableEmission; }

	public enum TouchScreenKeyboardType { Default }

	/// <summary>The on-screen keyboard: its text is what the user has typed into it.</summary>
	public class TouchScreenKeyboard
	{
		public string text;
		/// <summary>The last one opened, the one the user types into.</summary>
		public static TouchScreenKeyboard ultimo;
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType tipo) => ultimo = new TouchScreenKeyboard { text = text ?? "" };
	}

	/// <summary>A real HTTP GET in the background. WWW_REWRITE="FROM=TO" rewrites a URL prefix.</summary>
	public class WWW
	{
		static readonly HttpClient cliente = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<string> tarea;
		public WWW(string url)
		{
			var regla = Environment.GetEnvironmentVariable("WWW_REWRITE")?.Split('=', 2);
			if (regla?.Length == 2 && url.StartsWith(regla[0])) url = regla[1] + url.Substring(regla[0].Length);
			tarea = cliente.GetStringAsync(url);
		}
		public bool isDone => tarea.IsCompleted;
		public string text => tarea.IsCompletedSuccessfully ? tarea.Result : "";
		public string error => tarea.IsCanceled ? "timed out" : tarea.Exception?.InnerException.Message;
		internal void esperar() { try { tarea.Wait(); } catch (AggregateException) { } }
	}

	/// <summary>Calls on a Java object, made by reflection on the C# class of that full name in stubs/.</summary>
	public class AndroidJavaObject
	{
		internal object objeto;
		internal Type tipo;
		object invocar(string metodo, object[] args) => tipo.GetMethod(metodo).Invoke(objeto, args);
		public void Call(string metodo, params object[] args) => invocar(metodo, args);
		public T Call<T>(string metodo, params object[] args) => convertir<T>(invocar(metodo, args));
		public T CallStatic<T>(string metodo, params object[] args) => convertir<T>(invocar(metodo, args));
		static T convertir<T>(object r) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject { objeto = r, tipo = r.GetType() } : (T)r;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string nombre) => tipo = typeof(AndroidJavaClass).Assembly.GetType(nombre);
	}
}
