using UnityEngine;

/// <summary>
/// The hero. While the run is on it moves right at its run speed and by vYSpeed on y.
/// </summary>
[System.Serializable]
public class criki : MonoBehaviour {
	
	public bool comenzar;
	public bool quedarseQuietoPorCaida;
	public float vYSpeed;
	public int estado;
	
	public bool playNow;
	public float timerSonido;
	public string tipoSonido;
	public readonly string ERUCTO							="eructo";
	
	public int planta;
	public tk2dSpriteAnimator miAnimationPlanta;
	
	readonly float VELOCIDAD_CTTE							=300;
	float velocidad											=300;
	float posXInicial;
	
	public void Start (){
		posXInicial=transform.position.x;
	}
	
	public void Update (){
		if (comenzar && !quedarseQuietoPorCaida)
			transform.position=new Vector3(transform.position.x+velocidad*Time.deltaTime,transform.position.y+vYSpeed*Time.deltaTime,transform.position.z);
		
		// A waiting sound plays once, half a second after timerSonido.
		if (playNow && Time.time-timerSonido>0.5f){
			playNow=false;
			playSonido(tipoSonido);
		}
	}
	
	/// <summary>
	/// HAMBURGUESA turns the psyco effect on; BAJON turns bajon on and halves the run speed.
	/// </summary>
	public void cambiarEstado (int nuevoEstado){
		estado=nuevoEstado;
		if (estado==variableGlobal.HAMBURGUESA)
			efectos().psyco=true;
		else if (estado==variableGlobal.BAJON){
			efectos().hayBajon=true;
			velocidad=VELOCIDAD_CTTE/2;
		}
	}
	
	public void restablecerDeBajon10 (){
		velocidad=VELOCIDAD_CTTE;
	}
	
	public void restablecerDeBajon13 (){
		efectos().hayBajon=false;
	}
	
	shaderScheduler efectos (){
		return (shaderScheduler)GameObject.Find("shaderScheduler").GetComponent(typeof(shaderScheduler));
	}
	
	/// <summary>
	/// Plays the sound on criki's child of that name, only when the "fx" pref is 1.
	/// </summary>
	public void playSonido (string sonido){
		if (PlayerPrefs.GetInt("fx")==1)
			((AudioSource)transform.Find(sonido).GetComponent(typeof(AudioSource))).Play();
	}
	
	public void darExtraLife (){
		PlayerPrefs.SetInt("extraLifes",PlayerPrefs.GetInt("extraLifes")+1);
	}
	
	/// <summary>
	/// An extra life left is spent and the run goes on. Otherwise the run stops, the distance run is
	/// saved as "scoreActual" (and as "miPuntaje" when it beats it) and the ranking loads.
	/// </summary>
	public void detectarGameOver (){
		int extraLifes=PlayerPrefs.GetInt("extraLifes");
		if (extraLifes>0){
			PlayerPrefs.SetInt("extraLifes",extraLifes-1);
			return;
		}
		comenzar=false;
		float distancia=transform.position.x-posXInicial;
		PlayerPrefs.SetFloat("scoreActual",distancia);
		if (distancia>PlayerPrefs.GetFloat("miPuntaje"))
			PlayerPrefs.SetFloat("miPuntaje",distancia);
		Application.LoadLevel("GUIRanking");
	}
	
	public void revivirPorCompraDeVidas (int extraLifes){
		comenzar=true;
	}
	
	public void restablecerSize (GameObject plataforma){
		plataforma.transform.localScale=new Vector3(1,plataforma.transform.localScale.y,plataforma.transform.localScale.z);
	}
}
