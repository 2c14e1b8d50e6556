using UnityEngine;
using System.Collections;
[System.Serializable]
public class fbScheduler : MonoBehaviour {
	//en este codigo manejo la actualizacion o no de los scores luego de intentar compartir 
	//en facebook y cancelar
	private int logueado;
	private readonly int UNLOGED;
	private readonly int CANCELED;
	private readonly int LOGED;
	private readonly string APPID;
	private AndroidJavaObject jo;//esto es lo que hace de javaObject
	private string URL_GOOGLEPLAY;
	public fbScheduler() {
		logueado = -1;
		CANCELED=1;
		LOGED=2;
		APPID = "YOUR_FACEBOOK_APP_ID";
		URL_GOOGLEPLAY = "https://play.google.com/store/apps/details?id=com.bradelix.runCriki";
	}

	// Use this for initialization
	public virtual void Start () {
	
	}
	// Update is called once per frame
	public virtual void Update () {
	
	}
/// <summary>
/// The plugin is polled every 2 seconds while it reports "notLogued". The loop ends only on "llamo"
/// or "error".
/// </summary>
public virtual System.Collections.IEnumerator onShareAndroid (string textoACompartir,string objAviso){
		string respuesta = string.Empty;
		if(Application.internetReachability!=NetworkReachability.NotReachable) {
			AndroidJavaClass pluginClass = new AndroidJavaClass("com.example.facebookunity.ShareOnFacebook");
			jo = pluginClass.CallStatic<AndroidJavaObject>("instance",APPID);
			jo.Call("shareRecord",textoACompartir,URL_GOOGLEPLAY);

			string tipoLlamado = null;
			bool salir = false;
			while(!salir)
			{
				tipoLlamado=jo.Call<string>("shareRecordIfLogued");
				if (tipoLlamado == "llamo" ||tipoLlamado=="error")
				{
					salir = true;
				}else if (tipoLlamado == "notLogued")
				{	//le pongo un wait for seconds  para que valla mas lento y no se ponga loco al compilar, no creo que tenga relacion.
					yield return new WaitForSeconds(2);
				}
			}
			// Waits 2 seconds between polls of verResponse until the text contains "tipo", then
			// forwards it.
			salir = false;
			while(!salir)
			{
				yield return new WaitForSeconds(2);
				respuesta = jo.Call<string>("verResponse");
				if(respuesta!=null)
				{
					if (respuesta.Contains("tipo"))
					salir = true;
				}
			}
			Debug.Log("dando respuesta a "+objAviso+" con respueta "+respuesta);
			darRespuesta(respuesta,objAviso);
			
		}else{//sino hay internet.
			// With no network the caller gets "tipo2" straight away.
			darRespuesta("tipo2",objAviso);
		}
	}

	/// <summary>
	/// Routes by exact GameObject name, including the "(Clone)" suffix of an instantiated shop. Any
	/// other name is ignored.
	/// </summary>
	public virtual void darRespuesta(string respuesta,string objAviso) {
		if(objAviso=="rankingScheduler"){
			Debug.Log("doy respuesta al ranking....");
			((rankingScheduler)GameObject.Find(objAviso).GetComponent(typeof(rankingScheduler))).respuesta=respuesta;
		}else if (objAviso=="shop(Clone)"){
			Debug.Log("doy respuesta al shop....");
			((shopScheduler)GameObject.Find(objAviso).GetComponent(typeof(shopScheduler))).respuesta=respuesta;
		}else if (objAviso=="homeScheduler"){
			Debug.Log("doy respuesta al home....");
			((home)GameObject.Find(objAviso).GetComponent(typeof(home))).respuesta=respuesta;
		}
	}
	/// <summary>
	/// Same polling as the share flow, except any non-empty response ends the second loop.
	/// </summary>
	public virtual System.Collections.IEnumerator onInvitarAmigos() {

		AndroidJavaClass pluginClass = new AndroidJavaClass("com.example.facebookunity.ShareOnFacebook");
		jo = pluginClass.CallStatic<AndroidJavaObject>("instance",APPID);


		Debug.Log("antes del invite Friends");
		jo.Call("inviteFriends");
	
			bool salir = false;
			string respuesta = string.Empty;
			string tipoLlamado = null;

			while(!salir)
			{
				tipoLlamado=jo.Call<string>("inviteFriendsIfLogued");
				Debug.Log("tipoLlamado "+tipoLlamado);
				if (tipoLlamado == "llamo" ||tipoLlamado=="error")
				{
					salir = true;
				}else if (tipoLlamado == "notLogued")
				{	//le pongo un wait for seconds  para que valla mas lento y no se ponga loco al compilar, no creo que tenga relacion.
					yield return new WaitForSeconds(2);
				}
			}
			salir = false;
			Debug.Log("luego del invite Friends");
			while(!salir)
			{
				yield return new WaitForSeconds(2);
				respuesta = jo.Call<string>("verResponse");
				if(respuesta!=null&&respuesta!=string.Empty)
				{
						salir = true;
				}
			}

			// Keeps the text after the first "cantidad" marker, up to a second marker if there is
			// one.
			if (respuesta.Contains(@"cantidad")){
				respuesta = respuesta.Split(new string[]{@"cantidad"}, System.StringSplitOptions.None)[1];
			}
		
	}
}
