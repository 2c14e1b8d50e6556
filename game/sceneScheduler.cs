using UnityEngine;

[System.Serializable]
public class sceneScheduler : MonoBehaviour {
	
	public bool comenzar;
	bool comenzo;
	
	public criki crikiJS;
	public cambioEstacion cambioEstacionJS;
	
	public void Update (){
		// The run starts once, on the first frame comenzar is on.
		if (comenzar && !comenzo){
			comenzo=true;
			crikiJS.comenzar=true;
			cambioEstacionJS.comenzar=true;
		}
	}
	
	/// <summary>
	/// Plays the sound on this object's child of that name, only when the "fx" pref is 1.
	/// </summary>
	public void playPista (string pista){
		if (PlayerPrefs.GetInt("fx")==1)
			((AudioSource)transform.Find(pista).GetComponent(typeof(AudioSource))).Play();
	}
	
	public void habilitarTexto (string texto){
		transform.Find(texto).gameObject.active=true;
	}
	
	public void restablecerCameraEffect (){
		((shaderScheduler)GameObject.Find("shaderScheduler").GetComponent(typeof(shaderScheduler))).psyco=false;
	}
}
