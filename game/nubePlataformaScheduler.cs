/*
 * Generates cloud platforms ahead of the camera and tracks collected seeds. While comenzar and
 * deboGenerar hold, Update reuses the four nubes objects in turn, places each one a jump past the
 * current platform and randomly above or below posY, and sometimes drops a seed prefab on it.
 * incrementarSemilla grows a plant on the criki object at 1, 3 and 6 seeds, and Update switches
 * the plant's animation one second after the puffs at 3 and 6. At 10 seeds it grants an extra life
 * and removes the plant. crearCartel's sign ends generation after 10 collected or 13 spawned
 * seeds.
 */
using UnityEngine;
 
[System.Serializable()]
public class nubePlataformaScheduler : MonoBehaviour {
 
	private float timer;
	private GameObject tkCamera;
	 /// <summary>
	 /// Seeds collected, one per incrementarSemilla call; cantSemillaGenerada below counts the
	 /// seeds spawned.
	 /// </summary>
	 private int cantSemilla=0;
	private int cantSemillaGenerada=0;
	private int  randomSemilla=0;
	private bool	deboGenerar=true;
	private GameObject crikiObj;
	private GameObject animPlanta;
	private float timerPlantaFx;
	private bool hayPlantaFx;
	private GameObject animPlantaFx;
	/// <summary>
	/// Upper bound for the seed roll; it drops by 1 after each miss and is reset to 4 after each
	/// spawn.
	/// </summary>
	private int maxRandom;
	private int tipoPlanta;
	private int MEDIANA=1;
	private int GRANDE=2;
	
	public criki crikiJS;
	
	public int currentFrame;
	public tk2dTextMesh cantSemillaTexto;
    public GameObject plataformaActual;
	public GameObject[] nubes;
	public float posY;
	/// <summary>
	/// Next slot in nubes; it wraps with %4, so nubes needs at least four entries.
	/// </summary>
	private int indice;
	private GameObject plataformaNueva;
	private bool unaVezY;
	private float posXIni;
	private float posXFin;
	private float posXMedia;
	public bool comenzar = true;
	
	// Use this for initialization
	public virtual void Start () {
	
	tkCamera=GameObject.Find("tk2dCamera");
	
	crikiObj=GameObject.Find("criki");
    ((tk2dSpriteAnimator)crikiObj.GetComponent(typeof(tk2dSpriteAnimator))).Play("corre");
    ((criki)crikiObj.GetComponent(typeof(criki))).cambiarEstado(variableGlobal.ANGELITO	);
	maxRandom=4;
	
	crikiJS=(criki)crikiObj.GetComponent(typeof(criki));
	crikiJS.planta=0;
	

		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	if(comenzar){
		
		if(deboGenerar)
		{
		
		// timer starts at 0, so the first platform can appear once TIME_CREACION_PLAT seconds of
		// game time have passed.
		if(Time.time- timer>variableGlobal.TIME_CREACION_PLAT)
		
		{
			// Placement waits while the current platform is 240 or more units right of the camera.
			if(plataformaActual.transform.position.x < tkCamera.transform.position.x+240)
			{
			timer=Time.time;
			
			
			
				
				
			var posXPlatActual=plataformaActual.transform.position.x;
			var tamXPlatActual= hallarSizeXPlataforma(plataformaActual.name);
			posXIni=posXPlatActual-(tamXPlatActual/2);
			
			posXFin=posXPlatActual+(tamXPlatActual/2);
			
			// ini and fin are symmetric around the platform's x, so posXMedia equals that x.
			posXMedia=(posXIni+posXFin)/2;
			
			
			
			crearPlataformaNube();
			
			
			
			// Example: a current nube1 at x = 1000 followed by a nube3 gives x = 1000 +
			// DELTA_SALTO + 42.5 + 55, so the new cloud's left edge lands DELTA_SALTO + 55 past
			// the current centre.
			var x= posXMedia + variableGlobal.DELTA_SALTO+ hallarSizeXPlataforma(plataformaNueva.name)/2 +55;
			
			
				var y=0f;
			
			
			
			plataformaNueva.transform.position= new Vector3( x, plataformaNueva.transform.position.y, plataformaNueva.transform.position.z );
			var numRandom= Random.Range(0,2);
			if(unaVezY)
			{
			unaVezY=false;
			numRandom=0;
			}
			// Even odds of 46 above posY or 40 below it.
			if(numRandom==0)
			y=46;
			else
			y=-40;
			
			
			
			
			plataformaNueva.transform.position= new Vector3(plataformaNueva.transform.position.x, this.posY+y , plataformaNueva.transform.position.z );
			
			
			plataformaActual=plataformaNueva;
			
			
			
			// Range(0, maxRandom) gives 0 with chance 1/4, then 1/3, then 1/2, then 1, so at most
			// four platforms pass before a seed appears on one.
			randomSemilla=Random.Range(0,maxRandom);
			if(randomSemilla==0)
			{
		    maxRandom=4;
		     
			var semilla=(GameObject)GameObject.Instantiate(Resources.Load("semilla")); 
			
			
			semilla.transform.position= new Vector3(plataformaNueva.transform.position.x, semilla.transform.position.y, semilla.transform.position.z );
			
			semilla.transform.position= new Vector3(semilla.transform.position.x, plataformaNueva.transform.position.y+50, semilla.transform.position.z );
			
			
			
			cantSemillaGenerada++;
			}
			else
			maxRandom--;
			}
			

			
			
			// Checked on each timer tick, even one that placed no platform; once 13 seeds have
			// spawned the sign goes up and generation stops.
			if(cantSemillaGenerada>12)
			{
			crearCartel();
			deboGenerar=false;
			}
			
		
			}	
		}
		
		if(hayPlantaFx)
		{
		
		// After one second the puff is hidden and, for medium or large plants, the plant animation
		// switches.
		if(Time.time- timerPlantaFx >1.0)
			{
			
			animPlantaFx.active=false;
			if(tipoPlanta==MEDIANA && animPlanta!=null){
				     // Starting from the criki animator's current frame keeps the plant in step
				     // with the running animation.
				     currentFrame=((tk2dSpriteAnimator)crikiObj.GetComponent(typeof(tk2dSpriteAnimator))).CurrentFrame;
                    ((tk2dSpriteAnimator)animPlanta.GetComponent(typeof(tk2dSpriteAnimator))).PlayFromFrame("mediana",  currentFrame);
					crikiJS.planta=2;
					}
				else
				if(tipoPlanta==GRANDE && animPlanta!=null){
				    currentFrame=((tk2dSpriteAnimator)crikiObj.GetComponent(typeof(tk2dSpriteAnimator))).CurrentFrame;
                    ((tk2dSpriteAnimator)animPlanta.GetComponent(typeof(tk2dSpriteAnimator))).PlayFromFrame("grande",  currentFrame);
					crikiJS.planta=3;
				}
                  
			hayPlantaFx=false;
			}
			
	
		}
		}
	}	
		
	
	public virtual void crearPlataformaNube()
	{
	 // The pool is reused in a cycle, so the cloud placed four platforms back is moved to the
	 // front.
	 plataformaNueva= nubes[indice];
	indice++;
	indice%=4;

	plataformaNueva.active=true;
	}

	


public virtual void incrementarSemilla()
{
 	
	cantSemilla++;
	
	cantSemillaTexto.text="x"+cantSemilla;
	cantSemillaTexto.Commit();
	
	
	
	
	// Only counts 1, 3, 6 and 10 trigger anything; other counts just update the counter text.
	if(cantSemilla==1)
	{
	
	
	 animPlanta=(GameObject)GameObject.Instantiate(Resources.Load("animacionPlanta")); 
    animPlanta.transform.position= new Vector3(crikiObj.transform.position.x + 14, animPlanta.transform.position.y, animPlanta.transform.position.z );
			
	animPlanta.transform.position= new Vector3(animPlanta.transform.position.x, crikiObj.transform.position.y+68, animPlanta.transform.position.z );
					
	
	// Parented to criki, so the plant and the puff below follow its movement.
	animPlanta.transform.parent=crikiObj.transform;
	
	currentFrame=((tk2dSpriteAnimator)crikiObj.GetComponent(typeof(tk2dSpriteAnimator))).CurrentFrame;                    
    ((tk2dSpriteAnimator)animPlanta.GetComponent(typeof(tk2dSpriteAnimator))).PlayFromFrame( currentFrame);
	crikiJS.planta=1;
	
	
	animPlantaFx=(GameObject)GameObject.Instantiate(Resources.Load("explocionPlantaFx")); 
			animPlantaFx.transform.position= new Vector3(crikiObj.transform.position.x + 30, animPlantaFx.transform.position.y, animPlantaFx.transform.position.z );
			
			animPlantaFx.transform.position= new Vector3(animPlantaFx.transform.position.x, crikiObj.transform.position.y+60, animPlantaFx.transform.position.z );
					
	
	animPlantaFx.transform.parent=crikiObj.transform;

	timerPlantaFx=Time.time;
	hayPlantaFx=true;
	
	crikiJS.playSonido("puffPlanta");
	
crikiJS.miAnimationPlanta=(tk2dSpriteAnimator)animPlanta.GetComponent(typeof(tk2dSpriteAnimator));

	}
	else
	if(cantSemilla==3)
	{
	
	
	timerPlantaFx=Time.time;
	hayPlantaFx=true;
				animPlantaFx.active=true;
			animPlantaFx.transform.position= new Vector3(crikiObj.transform.position.x + 30, animPlantaFx.transform.position.y, animPlantaFx.transform.position.z );
			
			animPlantaFx.transform.position= new Vector3(animPlantaFx.transform.position.x, crikiObj.transform.position.y+60, animPlantaFx.transform.position.z );
					
	crikiJS.playSonido("puffPlanta");
	// The switch to mediana happens in Update once the puff's one second has passed.
	tipoPlanta=MEDIANA;
	
	}
	else
	if(cantSemilla==6)
	{
	
	
	timerPlantaFx=Time.time;
	hayPlantaFx=true;
				animPlantaFx.active=true;
			animPlantaFx.transform.position= new Vector3(crikiObj.transform.position.x + 26.5f, animPlantaFx.transform.position.y, animPlantaFx.transform.position.z );
			
			animPlantaFx.transform.position= new Vector3(animPlantaFx.transform.position.x, crikiObj.transform.position.y+60, animPlantaFx.transform.position.z );
					
	
	
	
	tipoPlanta=GRANDE;
	crikiJS.playSonido("puffPlanta");
	
	}
	
	else
	if(cantSemilla==10)
	{
	// Ends generation even if fewer than 13 seeds were spawned.
	crearCartel();
	deboGenerar=false;
	
	crikiJS.darExtraLife();
	
	((tk2dSpriteAnimator)animPlanta.GetComponent(typeof(tk2dSpriteAnimator))).Play("explocion");
	((tk2dSpriteAnimator)animPlanta.GetComponent(typeof(tk2dSpriteAnimator))).AnimationCompleted = (animator, clip) => destruirPlanta();
	// criki's comenzar stays false until the plant's explocion animation completes and
	// destruirPlanta sets it back.
	crikiJS.comenzar = false;
	
	var extraLife=(GameObject)GameObject.Instantiate(Resources.Load("extraLifeBonus")); 
    extraLife.transform.position= new Vector3(animPlanta.transform.position.x, extraLife.transform.position.y, extraLife.transform.position.z );
			
	extraLife.transform.position= new Vector3(extraLife.transform.position.x, animPlanta.transform.position.y, extraLife.transform.position.z );

	Destroy(GameObject.Find("semillaContador(Clone)"));
	crikiJS.playSonido("puffPlanta");
	}




}

/// <summary>
/// The sign that ends the sky section, one jump past the current platform, at posY.
/// </summary>
public virtual void crearCartel(){
	var cartelFin=(GameObject)GameObject.Instantiate(Resources.Load("cartel")); 
	cartelFin.transform.position= new Vector3(plataformaActual.transform.position.x+variableGlobal.DELTA_SALTO, posY, cartelFin.transform.position.z );
}

public virtual void destruirPlanta(){
	Destroy(animPlanta);
	crikiJS.comenzar = true;
}
	
	public virtual float hallarSizeXPlataforma(string str)
	{
	var tam=0;
	
	// Width by name substring; a name matching none of the three returns 0.
	if(str.Contains("nube1"))
	tam=167;
	else if(str.Contains("nube2"))
	tam=128;
	else if(str.Contains("nube3"))
	tam=85;
	
	return tam;
	}
}
