/*
 * Makes the creature blink every 2.5 seconds: pestaneo plays the clip chosen by tipo, and when
 * that clip ends, cambiarSprite flips tipo and sets the matching eye frame, so the two clips
 * alternate.
 */
using UnityEngine;

[System.Serializable]
public class pestaneoBicho : MonoBehaviour {

	public tk2dSpriteAnimator myAnimator;
	
	private int random;
	
	private float timer;
	
	private int tipo;
	
	// Use this for initialization
	public pestaneoBicho (){}
	
	public virtual void Start (){
	
	}
	
	// Update is called once per frame
	public virtual void Update (){
		if(Time.time-timer > 2.5f){
			timer = Time.time;
			this.pestaneo();
		}
	}
	
	public virtual void  pestaneo (){
		if(tipo == 0)
			myAnimator.Play("pestaneoBicho1");
		else
			myAnimator.Play("pestaneoBicho2");
		// Assigning with = replaces the previous handler, so only one cambiarSprite call follows
		// each clip.
		myAnimator.AnimationCompleted = (animator, clip) => cambiarSprite();
	}
	
	public virtual void  cambiarSprite (){
		if(tipo == 0){
			tipo = 1;
			((tk2dSprite)this.GetComponent(typeof(tk2dSprite))).SetSprite("bicho_ojo_03");
		}else{
			tipo = 0;
			((tk2dSprite)this.GetComponent(typeof(tk2dSprite))).SetSprite("bicho_ojo_01");
		}
	}
}
