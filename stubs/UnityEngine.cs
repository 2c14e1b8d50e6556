// Stand-in for the Unity engine (UnityEngine): not the engine, only the part of it that the game's
// scripts call, enough to build a scene and run its scripts frame by frame. No rendering, no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destruido;
		static bool nulo(Object o) => (object)o == null || o.destruido;
		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => nulo(a) ? nulo(b) : !nulo(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static void Destroy(Object o) { if (!nulo(o)) Host.porDestruir.Add(o); }
		/// <summary>
		/// Only a GameObject can be cloned here, so passing a component throws an invalid cast,
		/// whereas Unity clones that component's object and returns the matching component of the
		/// copy.
		/// </summary>
		public static Object Instantiate(Object original) => ((GameObject)original).clonar();
		public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).persistente = true;
		internal Object copia() => (Object)MemberwiseClone();
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public bool active { get; set; } = true;
		internal bool persistente, enEscena;
		internal readonly List<Component> componentes = new List<Component>();
		public readonly Transform transform;
		public GameObject gameObject => this;

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool enEscena)
		{
			this.name = name;
			this.enEscena = enEscena;
			transform = new Transform { gameObject = this };
			componentes.Add(transform);
			if (enEscena) Host.objetos.Add(this);
		}
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Renderer renderer => GetComponent<Renderer>();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type tipo)
		{
			var c = (Component)Activator.CreateInstance(tipo);
			c.gameObject = this;
			componentes.Add(c);
			if (enEscena) Host.mensaje(c, "Awake");
			return c;
		}
		public Component GetComponent(Type tipo) => componentes.FirstOrDefault(tipo.IsInstanceOfType);
		public Component GetComponent(string tipo) => componentes.FirstOrDefault(c => c.GetType().Name == tipo);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public static GameObject Find(string nombre) => Host.objetos.FirstOrDefault(o => o.name == nombre && o.activeInHierarchy);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objetos.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		/// <summary>
		/// A message that no component handles is dropped silently here, while Unity by default
		/// logs an error when a sent message finds no receiver.
		/// </summary>
		public void SendMessage(string metodo, object valor = null)
		{
			foreach (var c in componentes.ToArray()) Host.mensaje(c, metodo, valor == null ? new object[0] : new[] { valor });
		}
		internal GameObject clonar()
		{
			// The copy gets the name, tag, layer, local position and scale, and member-by-member
			// copies of the components, but neither the children nor the rotation, unlike Unity,
			// which clones the whole hierarchy and keeps the rotation.
			var g = new GameObject(name + "(Clone)") { tag = tag, layer = layer };
			g.transform.localPosition = transform.localPosition;
			g.transform.localScale = transform.localScale;
			foreach (var c in componentes.Skip(1))
			{
				var k = (Component)c.copia();
				k.gameObject = g;
				if (k is Behaviour b) b.iniciado = false;
				g.componentes.Add(k);
			}
			foreach (var k in g.componentes.Skip(1).ToArray()) Host.mensaje(k, "Awake");
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public bool active { get => gameObject.active; set => gameObject.active = value; }
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => GetComponent<AudioSource>();
		public Component GetComponent(Type tipo) => gameObject.GetComponent(tipo);
		public Component GetComponent(string tipo) => gameObject.GetComponent(tipo);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool iniciado;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator rutina) => Host.correr(this, rutina);
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		Transform padre;
		internal readonly List<Transform> hijos = new List<Transform>();
		// The world position is the parent's world position plus localPosition; the parents'
		// rotation and scale are not applied.
		public Vector3 position
		{
			get => padre == null ? localPosition : padre.position + localPosition;
			set => localPosition = padre == null ? value : value - padre.position;
		}
		public Transform parent
		{
			get => padre;
			set { var p = position; padre?.hijos.Remove(this); padre = value; padre?.hijos.Add(this); position = p; }
		}
		public int childCount => hijos.Count;
		public Transform GetChild(int i) => hijos[i];
		public Transform Find(string nombre) => hijos.FirstOrDefault(h => h.name == nombre);
		/// <summary>
		/// The angles are added to the Euler angles, whereas Unity composes the new rotation with
		/// the old one about the object's local axes.
		/// </summary>
		public void Rotate(Vector3 angulos) => rotation.eulerAngles += angulos;
		public IEnumerator GetEnumerator() => hijos.ToList().GetEnumerator();
	}

	public class WaitForSeconds
	{
		internal readonly float segundos;
		public WaitForSeconds(float segundos) => this.segundos = segundos;
	}

	/// <summary>The engine's own loop: the scene's objects, the frame, coroutines, trigger messages.</summary>
	public static class Host
	{
		internal static readonly List<GameObject> objetos = new List<GameObject>();
		internal static readonly List<Object> porDestruir = new List<Object>();
		static readonly List<Rutina> rutinas = new List<Rutina>();
		static HashSet<(Collider, Collider)> contactos = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();
		internal static string nivelPedido;
		static int frame;
		static double reloj;
		/// <summary>Builds the scene of that name (the player's part).</summary>
		public static Action<string> construirEscena;
		/// <summary>Exceptions thrown by scripts, as logged.</summary>
		public static readonly List<string> errores = new List<string>();

		public static void Reset()
		{
			foreach (var o in objetos) o.destruido = true;
			objetos.Clear(); porDestruir.Clear(); rutinas.Clear(); contactos.Clear(); errores.Clear();
			nivelPedido = null; reloj = 0; frame = 0;
			Time.time = Time.deltaTime = 0; Time.timeScale = 1;
			PlayerPrefs.valores.Clear();
			Input.soltarTodo();
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			TouchScreenKeyboard.ultimo = null;
			Soomla.Store.StoreInventory.saldos.Clear();
			PlayerIOClient.PayVault.vaciar();
			com.example.facebookunity.ShareOnFacebook.usuario = null;
		}

		/// <summary>The object of that name, active or not.</summary>
		public static GameObject Buscar(string nombre) => GameObject.Find(nombre) ?? objetos.FirstOrDefault(o => o.name == nombre);

		/// <summary>Loads a scene: every object not kept with DontDestroyOnLoad goes, then the scene is built.</summary>
		public static void Cargar(string nivel)
		{
			Application.loadedLevelName = nivel;
			foreach (var o in objetos.Where(o => o.transform.parent == null && !o.persistente).ToArray()) destruir(o);
			construirEscena?.Invoke(nivel);
		}

		/// <summary>One frame: the clock, Start, Update, coroutines, triggers, then the frame's Destroys.</summary>
		public static void Frame()
		{
			frame++;
			// Every frame lasts a fixed sixtieth of a second times timeScale, unlike Unity, where
			// deltaTime is the measured length of the previous frame.
			Time.deltaTime = Time.timeScale / 60f;
			reloj += Time.deltaTime;
			Time.time = (float)reloj;
			var activos = objetos.Where(o => o.activeInHierarchy).SelectMany(o => o.componentes.OfType<Behaviour>()).Where(b => b.enabled).ToList();
			foreach (var b in activos.Where(b => !b.iniciado)) { b.iniciado = true; mensaje(b, "Start"); }
			foreach (var b in activos) if (!b.destruido && b.enabled && b.gameObject.activeInHierarchy) mensaje(b, "Update");
			foreach (var r in rutinas.ToArray()) r.avanzar();
			disparadores();
			Input.finDeFrame();
			foreach (var o in porDestruir.ToArray()) destruir(o);
			porDestruir.Clear();
			if (nivelPedido != null) { var n = nivelPedido; nivelPedido = null; Cargar(n); }
		}

		static void destruir(Object o)
		{
			if (o.destruido) return;
			o.destruido = true;
			if (o is Component c) { c.gameObject.componentes.Remove(c); return; }
			var g = (GameObject)o;
			foreach (var h in g.transform.hijos.ToArray()) destruir(h.gameObject);
			g.transform.parent?.hijos.Remove(g.transform);
			foreach (var k in g.componentes) k.destruido = true;
			objetos.Remove(g);
		}

		internal static IEnumerable<Collider> colliders() =>
			objetos.Where(o => o.activeInHierarchy).SelectMany(o => o.componentes.OfType<Collider>()).Where(c => c.enabled);

		// Every two objects whose boxes overlap on x and y get OnTriggerEnter, OnTriggerStay and OnTriggerExit.
		static void disparadores()
		{
			var cs = colliders().Select(c => (c, caja: c.caja())).ToList();
			var ahora = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
				{
					var (a, b) = (cs[i].caja, cs[j].caja);
					if (cs[i].c.gameObject != cs[j].c.gameObject && a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y)
						ahora.Add((cs[i].c, cs[j].c));
				}
			foreach (var p in ahora) tocar(p, contactos.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var p in contactos) if (!ahora.Contains(p) && p.Item1 != null && p.Item2 != null) tocar(p, "OnTriggerExit");
			contactos = ahora;
		}

		static void tocar((Collider a, Collider b) p, string metodo)
		{
			foreach (var c in p.a.gameObject.componentes.OfType<MonoBehaviour>().ToArray()) mensaje(c, metodo, p.b);
			foreach (var c in p.b.gameObject.componentes.OfType<MonoBehaviour>().ToArray()) mensaje(c, metodo, p.a);
		}

		static MethodInfo buscarMetodo(Type t, string nombre)
		{
			if (metodos.TryGetValue((t, nombre), out var m)) return m;
			for (var x = t; x != null && m == null; x = x.BaseType)
				m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(y => y.Name == nombre);
			return metodos[(t, nombre)] = m;
		}

		/// <summary>Calls a message method by name at any access level; one that returns IEnumerator runs as a coroutine.</summary>
		internal static void mensaje(Component c, string metodo, params object[] args)
		{
			var m = buscarMetodo(c.GetType(), metodo);
			if (m == null) return;
			var ps = m.GetParameters();
			var valores = ps.Select((p, i) => i < args.Length ? (args[i] is IConvertible && p.ParameterType.IsPrimitive ? Convert.ChangeType(args[i], p.ParameterType) : args[i]) : null).ToArray();
			try
			{
				if (m.Invoke(c, valores) is IEnumerator rutina && c is MonoBehaviour mb) correr(mb, rutina);
			}
			catch (TargetInvocationException e) { error(e.InnerException); }
		}

		static void error(Exception e)
		{
			errores.Add(e.GetType().Name + ": " + e.Message);
			Debug.Log(e);
		}

		internal static void correr(MonoBehaviour dueno, IEnumerator it)
		{
			var r = new Rutina { dueno = dueno, it = it };
			rutinas.Add(r);
			r.paso();
		}

		class Rutina
		{
			public MonoBehaviour dueno;
			public IEnumerator it;
			object espera;
			float hasta;
			int desde;

			public void paso()
			{
				try
				{
					if (!it.MoveNext()) { rutinas.Remove(this); return; }
				}
				catch (Exception e) { error(e); rutinas.Remove(this); return; }
				espera = it.Current;
				desde = frame;
				if (espera is WaitForSeconds w) hasta = Time.time + w.segundos;
			}

			public void avanzar()
			{
				if (dueno == null || !dueno.gameObject.activeInHierarchy) { rutinas.Remove(this); return; }
				if (desde == frame || espera is WaitForSeconds && Time.time < hasta) return;
				(espera as WWW)?.esperar();
				paso();
			}
		}
	}
}
