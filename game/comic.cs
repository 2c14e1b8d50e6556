/*
 * Shows a comic screen and then loads the next scene. After 4.5 seconds the comic2 sprite fades
 * in, and 3.5 seconds after it is fully opaque cargarLevel runs; onSkip runs it at once. Music
 * plays only when the music preference is 1.
 */
using UnityEngine;

[System.Serializable]
public class comic : MonoBehaviour {
	
	public tk2dSprite comic2;
	int tipo;
	
	float timer;
	
	public bool finalHistorieta=false;
	
	public AudioSource audioComic;
	
	// Use this for initialization
	public void  Start ()
	{
		timer=Time.time;
		tipo=0;
		
		if (PlayerPrefs.GetInt("music")==1)
			audioComic.Play();
		
		if (GameObject.Find("admob")!=null){
			((AdMobController)GameObject.Find("admob").GetComponent(typeof(AdMobController))).hideAdd();
		}
	}
	
	// Update is called once per frame
	public void  Update () {
	
		if (tipo==0){
			if (Time.time-timer>4.5f){
				tipo=1;
				timer=Time.time;
			}
		}
		else if (tipo==1){ //transicion de color.
			if (comic2.color.a<1){
				Color colorComic=comic2.color;
				// Evaluated left to right in float, this is 0.5 alpha per second, so a fade from 0
				// takes 2 seconds.
				colorComic.a=comic2.color.a+Time.deltaTime*500/1000;
				comic2.color=colorComic;
			}
			else {
				if (Time.time-timer>3.5f){
					timer=Time.time;
					tipo=2;
					
				}
			}
		}
		else if (tipo==2){
			// Stage 2 calls cargarLevel every frame until the scene changes.
			cargarLevel();
		}
		
		
	}
	
	
	public void cargarLevel (){
		// When finalHistorieta is set, desdeHome is stored as 0 and GUIRanking is loaded;
		// otherwise the criki scene is loaded.
		if (finalHistorieta){
			PlayerPrefs.SetInt("desdeHome",0);
			Application.LoadLevel("GUIRanking");
		}
		else{
			Application.LoadLevel("criki");
		}
	}
	
	public void onSkip (){
		cargarLevel();
	}
}
