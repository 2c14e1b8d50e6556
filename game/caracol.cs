/*
 * Moves its object left at VEL_CTTE units per second while spinning and bouncing. Gravity lowers
 * vSpeed each frame, and whenever y drops below posMinima plus 50, vSpeed is reset to SPEED_INI.
 * setearYPlataforma sets that floor and a random tilt, and the object destroys itself after 15
 * unpaused seconds.
 */
using UnityEngine;

[System.Serializable]
public class caracol : MonoBehaviour {

	
	public bool pausar;	
	float VEL_CTTE 				=130;
	readonly float GRAVITY_CTTE 	=200;
	readonly float ROTACION 		=200; //rotacion en un sec
	
	int SPEED_INI 				=100;
	
	float timerDestroy;
	
	float vSpeed;
	
	float posMinima;
	
	// Use this for initialization
	public void  Start (){
		timerDestroy = Time.time;
	}
	
	public void setearYPlataforma (float posY){
		posMinima=posY;
		
		// The int overload of Random.Range excludes its max, so the tilt is 0 to 179 degrees.
		int randomR=Random.Range(0,180);
		this.transform.rotation=Quaternion.Euler(0,0,randomR);
	}
	
	// Update is called once per frame
	public void  Update (){
		if (!pausar){
			this.transform.position=new Vector3(this.transform.position.x-VEL_CTTE*Time.deltaTime,this.transform.position.y,transform.position.z);
			
			
			if (Time.time-timerDestroy > 15  )
				Destroy(this.gameObject);
			
			
			//rotacion
			this.transform.Rotate(Vector3.back* -1* ROTACION*Time.deltaTime);
			
			
			//JUMP
			vSpeed-=GRAVITY_CTTE*Time.deltaTime;
			this.transform.position=new Vector3(this.transform.position.x ,this.transform.position.y+vSpeed*Time.deltaTime,transform.position.z);
			
			//movimiento plataforma tierra.
			if (this.transform.position.y<posMinima  + 50)
				vSpeed=SPEED_INI;
		}
		else {
			// Restarting the timer on every paused frame means the 15 seconds count from the last
			// unpause.
			timerDestroy = Time.time;
		}
	}
	
	/// <summary>
	/// Codes 0 to 3 give speeds of 130, 180, 220 and 300; any other code keeps the current speed.
	/// </summary>
	public void setearVelocidad (int tipo){
		if (tipo==0)
			VEL_CTTE=130;
		else if (tipo==1)
			VEL_CTTE=180;
		else if (tipo==2)
			VEL_CTTE=220;
		else if (tipo==3)
			VEL_CTTE=300;
		
		
	}
	
}
