/*
 * Runs a four-phase sky cycle on a timer. Every 40 seconds, once comenzar is set and none of the
 * three shaderScheduler flags is on, Update advances estacion to the next phase. Each switch swaps
 * the cloud, backPais and solLuna sprites, starts an animation clip on solLuna, and records a
 * start and target sky colour with per-channel rates. Between switches, Update dispatches on the
 * transicion string to the matching resolver. Each resolver fades the camera background through
 * igualarColor and lets simpleTransicion toggle luciernagas and set transicion to terminada once
 * the solLuna animation stops.
 */
using UnityEngine;


[System.Serializable]
public class cambioEstacion : MonoBehaviour {
 
	float timer;
	/// <summary>
	/// Current phase, one of AMANECER, DIA, TARDE or NOCHE (0 to 3); Start sets it to DIA, so the
	/// first switch goes from DIA to TARDE.
	/// </summary>
	public int estacion;
	
	/// <summary>
	/// Phase values compared against estacion; the cycle runs AMANECER, DIA, TARDE, NOCHE and back
	/// to AMANECER.
	/// </summary>
	public readonly int AMANECER							=0;
	public readonly int DIA  			   					=1;
	public readonly int TARDE			   					=2;
	public readonly int NOCHE			  					=3;
	readonly float DELTA_LUNA 			  					=-100;
	readonly float DELTA_SOL_AMANECER		  			  	=265;
	readonly float DELTA_SOL_ATARDECER		  			  	=-15;
	
	/// <summary>
	/// Transition in progress; Update calls a resolver only for the four names set in the phase
	/// switch, so null before the first switch or "terminada" afterwards means no per-frame
	/// transition work.
	/// </summary>
	string transicion;
	float deltaTransicion;
	float deltaTransicionSol;
	public tk2dSprite nube;
	public tk2dSprite solLuna;
	public GameObject solLunaObj;
	float deltaMove						  					=1;
	public AnimationClip lunaAnim;
	public AnimationClip solAmanecer;
	public AnimationClip solAtardecer;
	public AnimationClip lunaSaleAnim;
	public GameObject luciernagas;
				  
			  
	/// <summary>
	/// Moon position applied at the TARDE to NOCHE switch, with 1000 subtracted from the x there.
	/// </summary>
	readonly float LUNA_X 									=106;
	readonly float LUNA_Y 									=262;
	
	/// <summary>
	/// Position solLuna is moved to when the moon rises and again when the NOCHE to AMANECER clip
	/// ends.
	/// </summary>
	readonly float SOL_AMANECER_X 							=6;
	readonly float SOL_AMANECER_Y							=-34;
	
	/// <summary>
	/// Position solLuna takes at the DIA to TARDE switch.
	/// </summary>
	readonly float SOL_TARDE_X 								=-150;
	readonly float SOL_TARDE_Y								=321;
	
	public GameObject pasto;
	public GameObject pastoFrente;
	bool hize;
	
	Animation anim;
	GameObject[] plataformas;
	/// <summary>
	/// Cleared at every phase switch and set by simpleTransicion, so the luciernagas toggle runs
	/// once per transition.
	/// </summary>
	bool busquePlataformas;
	float valorColor;
	readonly float COLOR_PLAT_NOCHE 						= 167;
	
	
	public criki crikiJS;
	
	public tk2dSprite backPais;
	
	
	/// <summary>
	/// Current sky colour on a 0 to 255 scale, seeded from the camera background at each switch and
	/// stepped each frame by igualarColor.
	/// </summary>
	float colorCielo1r;
	float colorCielo1g;
	float colorCielo1b;
	/// <summary>
	/// Target sky colour for the running transition, on the same 0 to 255 scale.
	/// </summary>
	float colorCielo2r;
	float colorCielo2g;
	float colorCielo2b;
	/// <summary>
	/// Per-second step for red, green and blue respectively; for example, going from AMANECER to
	/// DIA with coefCielo2 at 12 moves green from 150 toward 216 in about 5.5 seconds.
	/// </summary>
	float coefCielo1;
	float coefCielo2;
	float coefCielo3;
	
	shaderScheduler shaderSchedulerJS;
	
	public bool comenzar;
	
	bool cambiarZLuna;
	float timerZLuna;
	
	public Camera camaraMain;

	// Use this for initialization
	public void  Start (){
		// timer marks the last phase switch, so the first switch comes no sooner than 40 seconds
		// after Start.
		timer = Time.time;
		estacion=DIA;
		this.luciernagas.active=false;
		
		// Needs an object named shaderScheduler carrying that component; Update reads its flags
		// before each switch.
		shaderSchedulerJS=(shaderScheduler)GameObject.Find("shaderScheduler").GetComponent(typeof(shaderScheduler));
	}
	
	// Update is called once per frame
	public void  Update (){
		// While any of psyco, hayBrownie or hayBajon is set the switch waits, and timer is not
		// reset, so the switch fires on the first frame after they all clear.
		if (Time.time-timer > 40 && comenzar && !shaderSchedulerJS.psyco && !shaderSchedulerJS.hayBrownie && !shaderSchedulerJS.hayBajon){
			timer=Time.time;
			hize=true;
			deltaTransicion=0;
			deltaTransicionSol=0;
			busquePlataformas=false;
			
			// Each branch handles the phase being left and sets estacion to the next, so at most
			// one branch runs per switch.
			if (estacion==AMANECER){
				Debug.Log("AMANECER  ###################################################3....");
				transicion="amancer_dia";
				nube.SetSprite("nubes_dia");
				backPais.color=new Color(1,1,1);
				solLuna.SetSprite("sol_dia_01");
				((Animation)solLuna.GetComponent(typeof(Animation))).clip = solAmanecer;
				((Animation)solLuna.GetComponent(typeof(Animation))).Play();
				estacion=DIA;
				
				
				coefCielo1=40;
				coefCielo2=12;
				coefCielo3=12;
				
				// The start colour is what the camera shows now, so an unfinished fade continues
				// from its current colour instead of jumping.
				colorCielo1r=camaraMain.backgroundColor.r*255;
				colorCielo1g=camaraMain.backgroundColor.g*255;
				colorCielo1b=camaraMain.backgroundColor.b*255;
				
				colorCielo2r=150;
				colorCielo2g=216;
				colorCielo2b=255;
			}
			else if (estacion==DIA){
				transicion="dia_tarde";
				nube.SetSprite("nubes_tarde");
				// Color takes channels from 0 to 1, so the 0 to 255 values are divided by 255f.
				backPais.color=new Color(255/255f,248/255f,156/255f);
				solLuna.SetSprite("sol_amanecer_01");
				// x and y are set in two assignments, each keeping the other components of
				// localPosition.
				solLuna.transform.localPosition=new Vector3(SOL_TARDE_X,solLuna.transform.localPosition.y,solLuna.transform.localPosition.z);
				solLuna.transform.localPosition=new Vector3(solLuna.transform.localPosition.x,SOL_TARDE_Y,solLuna.transform.localPosition.z);
				((Animation)solLuna.GetComponent(typeof(Animation))).clip = solAtardecer;
				anim = ((Animation)solLuna.GetComponent(typeof(Animation)));
				// Starts the clip at 1% speed; the resolvers add deltaTime each frame until the
				// speed reaches 1, easing it in over about 0.99 seconds.
				anim["solAtardecer"].speed=0.01f;
				((Animation)solLuna.GetComponent(typeof(Animation))).Play();
				estacion=TARDE;
				
				
				
				
				coefCielo1=50;
				coefCielo2=5;
				coefCielo3=55;
				
				colorCielo1r=camaraMain.backgroundColor.r*255;
				colorCielo1g=camaraMain.backgroundColor.g*255;
				colorCielo1b=camaraMain.backgroundColor.b*255;
				
				colorCielo2r=255;
				colorCielo2g=229;
				colorCielo2b=142;
			}
			else if (estacion==TARDE){
				transicion = "tarde_noche";
				
				// The clouds are not changed here; nubes_noche is set only when the rising-moon
				// clip finishes, in simpleTransicion.
				solLuna.SetSprite("luna");
				solLuna.transform.localPosition=new Vector3(SOL_AMANECER_X,solLuna.transform.localPosition.y,solLuna.transform.localPosition.z);
				solLuna.transform.localPosition=new Vector3(solLuna.transform.localPosition.x,SOL_AMANECER_Y,solLuna.transform.localPosition.z);
				
				((Animation)solLuna.GetComponent(typeof(Animation))).clip = lunaSaleAnim;
				((Animation)solLuna.GetComponent(typeof(Animation))).Play();
				
				cambiarZLuna=true;
				timerZLuna=Time.time;
				
				
				solLuna.transform.localPosition=new Vector3(LUNA_X - 1000,solLuna.transform.localPosition.y,solLuna.transform.localPosition.z);
				solLuna.transform.localPosition=new Vector3(solLuna.transform.localPosition.x,LUNA_Y,solLuna.transform.localPosition.z); 
				
				estacion=NOCHE;
				
				
				colorCielo1r=camaraMain.backgroundColor.r*255;
				colorCielo1g=camaraMain.backgroundColor.g*255;
				colorCielo1b=camaraMain.backgroundColor.b*255;
				
				colorCielo2r=1;
				colorCielo2g=98;
				colorCielo2b=124;
				
				coefCielo1=160;
				coefCielo2=80;
				coefCielo3=54;
				
				
			}
			else if (estacion==NOCHE){
				transicion = "noche_amancer";
				nube.SetSprite("nubes_amanecer");
				backPais.color=new Color(224/255f,216/255f,255/255f);
				
				((Animation)solLuna.GetComponent(typeof(Animation))).clip = lunaAnim;
				((Animation)solLuna.GetComponent(typeof(Animation))).Play();
				
				nube.transform.position=new Vector3(nube.transform.position.x,nube.transform.position.y,0);
				
				
				deltaTransicion=0;
				estacion=AMANECER;
				
				colorCielo1r=camaraMain.backgroundColor.r*255;
				colorCielo1g=camaraMain.backgroundColor.g*255;
				colorCielo1b=camaraMain.backgroundColor.b*255;
				
				colorCielo2r=204;
				colorCielo2g=213;
				colorCielo2b=255;
				
				coefCielo1=120;
				coefCielo2=45;
				coefCielo3=45;
			}
				
		}
		
		// Runs on every frame, not just on switch frames; the string comparison picks which
		// resolver continues the transition.
		if (transicion=="amancer_dia")
			resolverTransicionAmancerDia();
		else if (transicion=="dia_tarde")
		    resolverTransicionDiaTarde();
		else if (transicion=="tarde_noche")
		    resolverTransicionTardeNoche();
		else if (transicion=="noche_amancer")
			resolverTransicionNocheAmanecer();
		
		if (cambiarZLuna && Time.time-timerZLuna>2.7f){
			cambiarZLuna=false;
		}
	}
	
	
	
	
	public void resolverTransicionAmancerDia (){
		deltaTransicionSol+=Time.deltaTime*0.01f;
		igualarColor();
		// simpleTransicion runs only after solLunaObj is above world y 107, so until then this
		// transition only fades the colour and cannot end.
		if (solLunaObj.transform.position.y>107){
			simpleTransicion();
			Debug.Log("ssssssssssssssssssssssssssssssssss");
		}
		
		// Raises the speed of the state named solAtardecer by deltaTime per frame while it is
		// below 1.
		if (((Animation)solLuna.GetComponent(typeof(Animation)))["solAtardecer"].speed<1)
				((Animation)solLuna.GetComponent(typeof(Animation)))["solAtardecer"].speed=((Animation)solLuna.GetComponent(typeof(Animation)))["solAtardecer"].speed+Time.deltaTime;
		
	}
	
	/// <summary>
	/// Fades the sky, lets simpleTransicion end the transition once the clip stops, and ramps the
	/// clip speed from 0.01 up to 1.
	/// </summary>
	public void resolverTransicionDiaTarde (){
		deltaTransicionSol+=Time.deltaTime*0.01f;
		igualarColor();
		simpleTransicion();
		
		
		if (((Animation)solLuna.GetComponent(typeof(Animation)))["solAtardecer"].speed<1)
				((Animation)solLuna.GetComponent(typeof(Animation)))["solAtardecer"].speed=((Animation)solLuna.GetComponent(typeof(Animation)))["solAtardecer"].speed+Time.deltaTime;
	}
	
	/// <summary>
	/// Both night transitions are the colour fade plus simpleTransicion, which does their sprite
	/// and luciernagas work.
	/// </summary>
	public void resolverTransicionTardeNoche (){
		igualarColor();
		simpleTransicion();
	}
	
	public void resolverTransicionNocheAmanecer (){
		igualarColor();
		
		simpleTransicion();
	}
	
	
	/// <summary>
	/// Steps each channel toward its target by its own rate times deltaTime, then writes the result
	/// to the camera background.
	/// </summary>
	public void igualarColor (){
		if (colorCielo1r<colorCielo2r)
			colorCielo1r=colorCielo1r+coefCielo1*Time.deltaTime;
		else if (colorCielo1r>colorCielo2r)
			colorCielo1r=colorCielo1r-coefCielo1*Time.deltaTime;
		
		if (colorCielo1g<colorCielo2g)
			colorCielo1g=colorCielo1g+coefCielo2*Time.deltaTime;
		else if (colorCielo1g>colorCielo2g)
			colorCielo1g=colorCielo1g-coefCielo2*Time.deltaTime;
		
		if (colorCielo1b<colorCielo2b)
			colorCielo1b=colorCielo1b+coefCielo3*Time.deltaTime;
		else if (colorCielo1b>colorCielo2b)
			colorCielo1b=colorCielo1b-coefCielo3*Time.deltaTime;
		
		// The current background is copied first so its alpha is kept; Color is a struct, so the
		// changed copy has to be assigned back.
		Color colorFondo=camaraMain.backgroundColor;
		colorFondo.r=colorCielo1r/255f;
		colorFondo.g=colorCielo1g/255f;
		colorFondo.b=colorCielo1b/255f;
		camaraMain.backgroundColor=colorFondo;
	}
	
	/// <summary>
	/// Does one-time work for the current transition, then ends it once the solLuna Animation is no
	/// longer playing.
	/// </summary>
	public void simpleTransicion (){
		if (transicion=="tarde_noche"){
			// Guarded so luciernagas is switched once, on the first call of the transition.
			if (!busquePlataformas){
				busquePlataformas=true;
				luciernagas.active=true;
				
					
			}
		}
		
		else if (transicion=="noche_amancer" ){
			if (!busquePlataformas){
				busquePlataformas=true;
				luciernagas.active=false;
				
				
			}
		}
		
		
		// Night completes only after the moon clip stops, and only then are the night clouds and
		// the blue backPais tint applied.
		if (transicion=="tarde_noche" && !(((Animation)solLuna.GetComponent(typeof(Animation))).isPlaying))
		{
			nube.SetSprite("nubes_noche");
			
			transicion="terminada";
			backPais.color=new Color(165/255f,210/255f,255/255f,1);
		}
		else if (transicion=="noche_amancer" && !(((Animation)solLuna.GetComponent(typeof(Animation))).isPlaying))
		{
			// At the end of the moon clip solLuna becomes the rising sun at the SOL_AMANECER
			// position, ready for the AMANECER to DIA clip.
			solLuna.transform.localPosition=new Vector3(SOL_AMANECER_X,solLuna.transform.localPosition.y,solLuna.transform.localPosition.z);
			solLuna.transform.localPosition=new Vector3(solLuna.transform.localPosition.x,SOL_AMANECER_Y,solLuna.transform.localPosition.z);
			solLuna.SetSprite("sol_amanecer_01");
			Debug.Log("$$$$$$$$$$$$$$$$$$$$$esaaaaaaaaaaaaaaaaa");
			transicion="terminada";
		}
		else if (!(((Animation)solLuna.GetComponent(typeof(Animation))).isPlaying))
			transicion="terminada";
	}
	
	 

	
}
