using UnityEngine;
[System.Serializable]
public class helpMenu : MonoBehaviour {
	private RaycastHit hit;
	private Ray ray;
	private  GameObject tk2dCameraFijaFrontal;
	public bool avisarStartNumeros;
	public bool esHelpDelJuego;
 	public bool triggerClickHabilitado;
	//esta variable es para hacer una unica vez
	private float timerCerrar;
	private bool cerrar;
	public helpMenu() {
		this.triggerClickHabilitado=true;
		}
	// Use this for initialization
	public virtual void Start () {
		// The front camera is looked up only for in-game help, and the click ray below depends on
		// it.
		if(esHelpDelJuego)
		tk2dCameraFijaFrontal = GameObject.Find("tk2dCameraFijaFrontal");
	}
	
	// Update is called once per frame
	public virtual void Update () {

		if(Input.GetMouseButtonDown(0)&&triggerClickHabilitado)
		{	//esto es un stroke que me dirige al juego
			if(esHelpDelJuego){
			ray = ((Camera)tk2dCameraFijaFrontal.GetComponent(typeof(Camera))).ScreenPointToRay(Input.mousePosition);
			}else{
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			}
			// Only hits within 100 units on an object whose name contains "helpSprite" close the
			// screen.
			if (Physics.Raycast(ray, out hit, 100))
			{//si pegue con el mouse
				if(hit.transform.gameObject!=null){
					if(hit.transform.gameObject.name.Contains("helpSprite")){
						gameObject.active = false;
						// The countdown flag wins over in-game help and is cleared, so the numbers
						// start only once.
						if(avisarStartNumeros){
							//solo una vez habilito los numeros.
							((startNumberos)GameObject.Find("number").GetComponent(typeof(startNumberos))).comenzar=true;
							avisarStartNumeros = false;
						}else if(esHelpDelJuego){
						
							// Time runs at normal speed again before sceneScheduler starts the
							// game.
							Time.timeScale = 1;
							//comienzo el juego
							((sceneScheduler)GameObject.Find("sceneScheduler").GetComponent(typeof(sceneScheduler))).comenzar = true;
							//el resto lo hago desde el sceneScheduler
						}
					}	
				}
			}
			
			
		}
		// Five seconds after timerCerrar the countdown starts and the help hides itself.
		if(cerrar){
			if(Time.time - timerCerrar > 5){
				((startNumberos)GameObject.Find("number").GetComponent(typeof(startNumberos))).comenzar=true;
				
				gameObject.active = false;
				cerrar = false;
			}
		}
	}
	
	// Called by the name form's OK button: the help can be clicked again and closes itself 5 s later.
	public virtual void habilitarTriggerYTimer(){
		triggerClickHabilitado = true;
		timerCerrar = Time.time;
		cerrar = true;
	}
}
