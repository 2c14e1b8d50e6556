/*
 * Runs a scrolling platform's lifetime: it deactivates once far enough behind the camera, can
 * pulse wider under a mushroom effect and shrink back afterwards, and has its look reset through
 * reActivar. Update checks for removal each frame, then drives whichever scale phase the public
 * flags select. sizeOriginal, the x scale read in inicializarValores, is the baseline both phases
 * return to.
 */
using UnityEngine;

[System.Serializable]
public class plataforma : MonoBehaviour {

	private float sizeCameraX;
	
	private GameObject tkCamera;
	
	private bool primeraVez;

	private float timer;

	private float sizeOriginal;

	private bool decrementar;

	private float VELOCIDADCTTE;
	
	public float posEliminacion;

	public bool huboBrownie;

	public Color colores;

		private Shader shaderNormal;

	public bool effectoHongo;

	public bool terminoEffectoHongo;

	public bool cambioSize;
	
	public bool esCielo;
	// Use this for initialization
	public plataforma (){
		sizeCameraX = 240;
		primeraVez = true;
		VELOCIDADCTTE = 100;
		posEliminacion = 200;
	}
	
	public virtual void Start (){
		this.inicializarValores();
	}
	
	public virtual void inicializarValores(){
		timer = Time.time;

		this.tkCamera = GameObject.Find("tk2dCamera");
		this.sizeOriginal = this.transform.localScale.x;
		// White is the normal tint that reActivar compares sprites against and restores.
		this.colores = new Color(1f,1f,1f);
		this.shaderNormal = Shader.Find("tk2d/BlendVertexColor");
	}
	
	// Update is called once per frame
	public virtual void Update (){
	
		// The view's left edge is camera x minus 240. Example: with the camera at 1000 and
		// posEliminacion 200, a platform at 500 deactivates because 700 lies left of 760.
		if(  (tkCamera.transform.position.x - sizeCameraX) > (this.transform.position.x + posEliminacion) ){
			desactivar ();
			if(cambioSize){
				((criki)GameObject.Find("criki").GetComponent(typeof(criki))).restablecerSize(this.gameObject);
				cambioSize = false;
			}
		}
	
		if( effectoHongo )
			this.resolverEffectoHongo();
		else if( terminoEffectoHongo )
		{
			effectoHongo = false;
			this.restaurarPlataforma();
		}
			
	}
	
	public virtual void  reActivar (){

		var escala = this.transform.localScale;
		escala.x = 1;
		this.transform.localScale = escala;
		if(((tk2dSprite)this.GetComponent(typeof(tk2dSprite))) != null){
			if( (((tk2dSprite)this.GetComponent(typeof(tk2dSprite))).color != colores ) || 
				(((tk2dSprite)this.GetComponent(typeof(tk2dSprite))).renderer.material.shader != shaderNormal)){
				((tk2dSprite)this.GetComponent(typeof(tk2dSprite))).color = colores;
				((tk2dSprite)this.GetComponent(typeof(tk2dSprite))).renderer.material.shader = shaderNormal;
				// Returning here skips the Descanso children whenever the platform's own sprite
				// needed resetting.
				return;
			}
		}
		
		if(this.name.Contains("Descanso")){
			for(var i=0; i<this.transform.childCount ; i++)
			{
				if(this.transform.GetChild(i).name.Contains("plataforma") ){
					// Stops at the first child that already has the normal color and shader,
					// leaving any later children unchanged.
					if(	( ((tk2dSprite)this.transform.GetChild(i).GetComponent(typeof(tk2dSprite))).color == colores ) && 
					(this.transform.GetChild(i).renderer.material.shader == shaderNormal)	)
						break;
					else{
						((tk2dSprite)this.transform.GetChild(i).GetComponent(typeof(tk2dSprite))).color = colores;
						((tk2dSprite)this.transform.GetChild(i).GetComponent(typeof(tk2dSprite))).renderer.material.shader = shaderNormal;
					}
				}
			}
		}

	}
	
	public virtual void  desactivar (){
		if( ! esCielo )
		{
			effectoHongo = false;
			//destruyo
			
			foreach (Transform trans in this.transform ) {
				// Destroy is deferred to the end of the frame, so removing children here does not
				// disturb the loop.
				if(trans.gameObject.tag == "objetos"){
					Destroy(trans.gameObject);
				}
			}
			
			this.active = false;
			// Desactivar el grillito
			var miniGrillo = this.transform.Find("miniGrillo");
			if(miniGrillo != null){
				miniGrillo.parent = null;
				miniGrillo.gameObject.active = false;
				
				var escala = miniGrillo.localScale;
				escala.x = 1;
				miniGrillo.localScale = escala;
				
			}
		}
	}
	
	public virtual void  resolverEffectoHongo (){
		if( this.transform.localScale.x < sizeOriginal + 0.7f && ! decrementar ){
			var escala = this.transform.localScale;
			// Grows at 0.015 × 100 = 1.5 scale units per second, so reaching sizeOriginal + 0.7
			// takes about 0.47 seconds.
			escala.x += 0.015f * Time.deltaTime * VELOCIDADCTTE;
			this.transform.localScale = escala;
		}
		else
		{
			// Once the limit is hit, shrinking starts in the same frame; after the scale drops
			// below sizeOriginal, growth resumes, so the width pulses for as long as effectoHongo
			// stays true.
			decrementar = true;
		}
		if( decrementar )
		{
				
			var escala = this.transform.localScale;
			escala.x -= 0.015f * Time.deltaTime * VELOCIDADCTTE;
			this.transform.localScale = escala;
			
			if( this.transform.localScale.x < sizeOriginal )
				decrementar = false;
		}
	}
	
	public virtual void  restaurarPlataforma (){
		// Shrinks at the same 1.5 per second until at or below sizeOriginal, then clears
		// terminoEffectoHongo so Update stops calling this.
		if( this.transform.localScale.x > sizeOriginal  ){
			var escala = this.transform.localScale;
			escala.x -= 0.015f * Time.deltaTime * VELOCIDADCTTE;
			this.transform.localScale = escala;
		}
		else 
		{
			terminoEffectoHongo = false;
		}
	}
}
