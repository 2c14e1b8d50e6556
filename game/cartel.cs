/*
 * Animates a banner through stages kept in estado. correrCartel starts it at 1, and Update slides
 * it left to x 100, then squeezes its x scale to 0.85 while drifting right. It then stretches back
 * to scale 1 while drifting left, optionally playing cartelFondo, holds for 2 seconds, and slides
 * right fast to x 415 before resting at 0. desplazamientoCartel separately places cartelDesp.
 */
using UnityEngine;

[System.Serializable]
public class cartel : MonoBehaviour {
	
	float VELOCIDADCTTE 		=450;
	
	/// <summary>
	/// 0 is idle, and each stage from 1 to 5 advances to the next when its condition is met.
	/// </summary>
	public int estado;
	private float timer;
	
	public Animation cartelFondo;
	public tk2dSprite cartelFondoSprite;
	
	public GameObject cartelDesp;
	bool mostarAnimacionFondoCartel;
	
	
	float dist;
	float distFinal;
	
	// Use this for initialization
	public void  Start (){
		dist=100;
		distFinal=415;
	}
	
	// Update is called once per frame
	public void  Update (){
		if (estado==1){
			if (this.transform.localPosition.x>dist)
				this.transform.localPosition=new Vector3(this.transform.localPosition.x-Time.deltaTime*(VELOCIDADCTTE),this.transform.localPosition.y,this.transform.localPosition.z);
			else 
				estado=2;
		}
		else if (estado==2){
			// Scale shrinks by 0.002 times 450, or 0.9 per second, so going from 1 to 0.85 takes
			// about 0.17 seconds while x moves right at 67.5 per second.
			if (this.transform.localScale.x>0.85f){
				this.transform.localPosition=new Vector3(this.transform.localPosition.x+Time.deltaTime*(VELOCIDADCTTE)*0.15f,this.transform.localPosition.y,this.transform.localPosition.z);
				this.transform.localScale=new Vector3(this.transform.localScale.x-(0.002f)*Time.deltaTime*(VELOCIDADCTTE),this.transform.localScale.y,this.transform.localScale.z);
			}
			else
				estado=3;
		}
		else if (estado==3){
			if (this.transform.localScale.x<1){
				// Play is called on every frame of this stage when correrCartel was passed true.
				if (mostarAnimacionFondoCartel)
					cartelFondo.Play();
				this.transform.localPosition=new Vector3(this.transform.localPosition.x-Time.deltaTime*(VELOCIDADCTTE)*0.15f,this.transform.localPosition.y,this.transform.localPosition.z);
				this.transform.localScale=new Vector3(this.transform.localScale.x+(0.002f)*Time.deltaTime*(VELOCIDADCTTE),this.transform.localScale.y,this.transform.localScale.z);
				
			}
			else {
				estado=4;
				timer=Time.time;
			}
		}
		else if (estado==4){
			if (Time.time-timer>2f)
				estado=5;
		}
		else if (estado==5){
			// Exit moves at five times the base speed, 2250 per second; any overshoot past
			// distFinal is clamped before returning to idle.
			this.transform.localPosition=new Vector3(this.transform.localPosition.x+Time.deltaTime*(VELOCIDADCTTE)*5,this.transform.localPosition.y,this.transform.localPosition.z);
			if (this.transform.localPosition.x>distFinal){
				this.transform.localPosition=new Vector3(distFinal,this.transform.localPosition.y,this.transform.localPosition.z);
				estado=0;
				
				
			}
		}
		
		
	}
	
	public void desplazamientoCartel (float posX, float posY){
		cartelDesp.transform.localPosition=new Vector3(posX,cartelDesp.transform.localPosition.y,cartelDesp.transform.localPosition.z);
		cartelDesp.transform.localPosition=new Vector3(cartelDesp.transform.localPosition.x,posY,cartelDesp.transform.localPosition.z);
	}
	
	/// <summary>
	/// Restarts at stage 1 from whatever stage is running, keeping the current position and scale.
	/// </summary>
	public void correrCartel (bool mostrarFondoCartel){
		mostarAnimacionFondoCartel=mostrarFondoCartel;
		
			estado=1;
		
	}
	
	
}
