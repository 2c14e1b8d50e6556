using UnityEngine;
[System.Serializable]
public class hamburguesa : MonoBehaviour {
	//VARIABLES
	//variable usada para la velocidad del ascenso y el descenso
	private float VEL_CTTE;
	//variables usadas para obtener los limites
	private float POS_Y_MAX;
	private float POS_Y_MIN;
	//variable usada para saber si esta subiendo o bajando
	private int tipo;
	//esta es para saber las coordenadas de criki
	private GameObject crikiObj;
	//esta variable es para getear la posicion delta de comienzo delrayo
	private float deltaX;
	//esta variable es para sber si tengo que moverme a la derecha
	private bool moverDerecha;
	//esta variable es para saber si ya instancie el rayo
	private bool instancieRayo;
	//esta variable es usada para decrementar en 1 a la distancia
	private float distancia;
	private GameObject rayo;
	//esta variable es usada para que solo le pase a criki que debe hacer una vez
	private bool unaVez;
	public bool comun;//esta variable es usada por pause para no mover la hamburguesa
	public hamburguesa() {
		VEL_CTTE = 140;
		POS_Y_MAX = 220;
		POS_Y_MIN = 100;
		deltaX = 480;
		distancia = 100;
		this.unaVez = true;
		this.comun=true;
	}
	public virtual void Start () {
		//esto es para hacer la definicion de los limters
		POS_Y_MAX =  transform.position.y + 75;
		POS_Y_MIN = transform.position.y;
		crikiObj = GameObject.Find("criki");


	}
public virtual void Update () {
		// tipo 0 rises and anything else falls, at 140 units per second. When comun is false it
		// holds still, but the limit checks still run.
		if(tipo == 0){
		//si esta subiendo sumo a su posiscion
			if(this.comun){
			Vector3 posicion = transform.position;
			posicion.y = posicion.y +VEL_CTTE*Time.deltaTime;
			transform.position = posicion;
			}
			if (transform.position.y > POS_Y_MAX){
				//luego de llegar al limite siguiente ejecuto la otra accion DESCENDER
				tipo =1 ;
			}
		}else{
			//sino bajo
			if(this.comun){
			Vector3 posicion = transform.position;
			posicion.y = posicion.y-(VEL_CTTE*Time.deltaTime);
			transform.position = posicion;
			}
			if (transform.position.y < POS_Y_MIN){
				tipo =0 ;
			}
		}
		
		// Fires once the item is less than 480 units ahead of criki. It sets the HAMBURGUESA state
		// once and spawns the ray with its sound once.
		if(crikiObj.transform.position.x + deltaX > transform.position.x){

			if(unaVez){
				((criki)crikiObj.GetComponent(typeof(criki))).cambiarEstado(variableGlobal.HAMBURGUESA);
				unaVez = false;
			}
			if(!instancieRayo){

				instancieRayo = true;
				rayo = (GameObject)Instantiate(Resources.Load("rayo"));
				sonidoRayo();
		}
		}
		// If criki gets more than 150 units past without eating it, criki goes into BAJON, the ray
		// is dismissed and the camera effect restored before the item is destroyed.
		if(crikiObj.transform.position.x-150 > transform.position.x){
			((criki)crikiObj.GetComponent(typeof(criki))).cambiarEstado(variableGlobal.BAJON);
			
			if(rayo!=null){
				((rayoeffect)rayo.GetComponent(typeof(rayoeffect))).irse = true;
			}
			//restablezco el camera effect.
			((sceneScheduler)GameObject.Find("sceneScheduler").GetComponent(typeof(sceneScheduler))).restablecerCameraEffect();
			Destroy(gameObject);
		}
		if(rayo!=null){
		
			// Tested against last frame's gap, starting from 100 so the first pass runs. The ray's
			// x is gap*4.3/560 + 0.5, so a gap of 560 gives 4.8 and a gap of 0 gives 0.5. At a gap
			// of 2 or less the ray is sent away.
			if(distancia -1 >1){
			distancia = transform.position.x - crikiObj.transform.position.x;
			float escalaDesde = distancia*4.3f/560;
			escalaDesde+=0.5f;
			Vector3 cambio = rayo.transform.position;
			cambio.x = escalaDesde;
			rayo.transform.position = cambio;
		}else{
			((rayoeffect)rayo.GetComponent(typeof(rayoeffect))).irse = true;
		}
		
		
	}
	
	}

	public virtual void sonidoRayo(){
		((sceneScheduler)GameObject.Find("sceneScheduler").GetComponent(typeof(sceneScheduler))).playPista("rayoFx");
	}

	public virtual void OnTriggerEnter (Collider other){
		// Eating it clears both bajon effects, lets a new prize be created, shows "recovery",
		// restores the camera and plays the burp only when the "fx" pref is 1.
		if(other.name =="cuerpoCollider"||other.name == "pierna"){
			//restablezco los effectos de estar de bajon
			((criki)crikiObj.GetComponent(typeof(criki))).restablecerDeBajon10();
			((criki)crikiObj.GetComponent(typeof(criki))).restablecerDeBajon13();
			((plataformaScheduler)GameObject.Find("plataformaScheduler").GetComponent(typeof(plataformaScheduler))).huboCreacionPremio = false;
			((sceneScheduler)GameObject.Find("sceneScheduler").GetComponent(typeof(sceneScheduler))).playPista("comioHamburguesaFx");
			// The ray is dismissed before the item destroys itself.
			if(rayo!=null){
				((rayoeffect)rayo.GetComponent(typeof(rayoeffect))).irse = true;
			}
		//agregar el efecto en la pantalla, va a estar en el scene
		((sceneScheduler)GameObject.Find("sceneScheduler").GetComponent(typeof(sceneScheduler))).habilitarTexto("recovery");
		((sceneScheduler)GameObject.Find("sceneScheduler").GetComponent(typeof(sceneScheduler))).restablecerCameraEffect();
		//acrimar su mision
		if(PlayerPrefs.GetInt("fx")==1){
			((criki)crikiObj.GetComponent(typeof(criki))).playNow = true;
			((criki)crikiObj.GetComponent(typeof(criki))).timerSonido = Time.time;
			((criki)crikiObj.GetComponent(typeof(criki))).tipoSonido = ((criki)crikiObj.GetComponent(typeof(criki))).ERUCTO;
		}
		
	//y destruirse
	Destroy(gameObject);	
	
	}
}
}
