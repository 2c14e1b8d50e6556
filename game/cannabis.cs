/*
 * Restores its object after a delay: reset records the time, and about 3 seconds later Update
 * calls resetear, which puts the object on layer 8, enables its BoxCollider and sets its x and y
 * scale to 1.
 */
using UnityEngine;

[System.Serializable]
public class cannabis : MonoBehaviour {
	private float timerReset;
	private bool hayReset;
	
	
	// Use this for initialization
	public void  Start (){
	
	}
	
	// Update is called once per frame
	public void  Update (){
		if (hayReset){
			if (Time.time-timerReset>3){
				hayReset=false;
				resetear();
			}
		}
	}
	
	/// <summary>
	/// Calling again before the delay ends restarts the 3-second count.
	/// </summary>
	public void reset (){
		hayReset=true;
		timerReset=Time.time;
	}
	
	public void resetear (){
		this.gameObject.layer=8;
		((BoxCollider)this.GetComponent(typeof(BoxCollider))).enabled=true;
		this.transform.localScale=new Vector3(1,this.transform.localScale.y,this.transform.localScale.z);
		this.transform.localScale=new Vector3(this.transform.localScale.x,1,this.transform.localScale.z);
	}
}
