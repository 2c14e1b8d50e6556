/*
 * Blinks the cricket every two seconds by alternating two clips: tipo picks the clip, and the
 * clip's completion callback toggles tipo and sets the resting eye sprite for the next round.
 */
using UnityEngine;

[System.Serializable]
public class pestaneoGrillo : MonoBehaviour {

	public tk2dSpriteAnimator myAnimator;
	
	private int random;
	
	private float timer;
	private int tipo;
	// Use this for initialization
	public pestaneoGrillo (){}
	
	public virtual void Start (){
	
	}
	
	// Update is called once per frame
	public virtual void Update (){
		// timer starts at zero, so the first blink comes once game time passes two seconds.
		if(Time.time-timer > 2){
			timer = Time.time;
			this.pestaneo();
		}
	}
	
	public virtual void  pestaneo (){
		if(tipo == 0)
			myAnimator.Play("pestaneo1");
		else
			myAnimator.Play("pestaneo2");
		myAnimator.AnimationCompleted = (animator, clip) => cambiarSprite();
	}
	
	public virtual void  cambiarSprite (){
		if(tipo == 0){
			tipo = 1;
			((tk2dSprite)this.GetComponent(typeof(tk2dSprite))).SetSprite("grillo_ojo_03");
		}else{
			tipo = 0;
			((tk2dSprite)this.GetComponent(typeof(tk2dSprite))).SetSprite("grillo_ojo_01");
		}
	}
}
