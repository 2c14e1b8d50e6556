/*
 * Downloads a ranking text at start and fills five country rows (flag sprite and score) and five
 * person rows (name and score) from it, then shows the local player's flag, name, best score and
 * current distance from PlayerPrefs. Start is a coroutine that waits for the request and passes
 * the text to armarRanking only on success; the player's own fields are set after that.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class paises : MonoBehaviour {

	public tk2dTextMesh[] puntajePaisText;
	public tk2dTextMesh[] personaText;
	public tk2dSprite[] banderas;
	public tk2dTextMesh[] personaPuntajesText;
	public tk2dTextMesh scoreText;
	public tk2dTextMesh kmText;
	public tk2dTextMesh miPersonaText;
	public tk2dTextMesh miBanderaText;
	public tk2dSprite miBandera;
	public string[] personas;
	
	private string fbTest;
	// Use this for initialization
	public virtual IEnumerator  Start (){
		// Sized to five because armarRanking writes indexes 0 to 4, and its last loop runs over
		// this array's length.
		personas = new string[5];
		fbTest = "consume";
		var t_load = new WWW("https://studio.example/ext/grillo/save.php?s=YOUR_SECRET_KEY&g=l");
		yield return t_load;
		string stringURL = null;
		// The ranking is only built when the request finished without an error; the local player's
		// fields below are filled either way.
		if(t_load.isDone && t_load.error == null){
			stringURL = t_load.text;
			fbTest = stringURL;
			armarRanking(stringURL);
		}
		
		string miBanderaStr = null;
		if(PlayerPrefs.HasKey("miBandera"))
			miBanderaStr = PlayerPrefs.GetString("miBandera");
		else
			miBanderaStr = "Uruguay";
		setearBandera(miBanderaStr);
		
		this.miPersonaText.text = PlayerPrefs.GetString("miNombre2");
		this.miPersonaText.Commit();
		
		// The "#" format rounds to a whole number with no decimals, so 123.6 shows as 124 and 0
		// shows as an empty string.
		this.scoreText.text = PlayerPrefs.GetFloat("miPuntaje").ToString("#");
		this.scoreText.Commit();
		
		this.kmText.text = PlayerPrefs.GetFloat("scoreActual").ToString();
		this.kmText.Commit();
	}
	
	public virtual void setearBandera (string  bandera){
		this.miBandera.SetSprite(bandera);
		this.miBanderaText.text = bandera;
		this.miBanderaText.Commit();
	}
	
	// Update is called once per frame
	public virtual void Update (){
	
	}
	
	public virtual void  armarRanking ( string  str ){
		var stringSeparators = new string[]{"@@@@<br>"};
		// The text holds two sections joined by "@@@@<br>", with countries first and people
		// second; entries inside each section are separated by "<br />".
		var parts = str.Split(stringSeparators,StringSplitOptions.None);
		
		var paisesStr = parts[0];
		var personasStr = parts[1];
		
		var stringSeparators2 = new string[]{"<br />"};
		var paisesArr = paisesStr.Split(stringSeparators2, StringSplitOptions.None);
		var personasArr = personasStr.Split(stringSeparators2, StringSplitOptions.None);
		
		var i=0;
		
		string parPaisArr = null;
		string paisArr = null;
		string puntajePais = null;
		string parPersonasArr = null;
		string personasPersona = null;
		string personasPuntaje = null;
		
		var paisPuntaje = new string[5];
		var paisPais = new string[5];
		var personasPuntajes = new string[5];
		Debug.Log("paisesArr.Length " + paisesArr.Length);
		// Each entry is "name:score", so "Uruguay:120" gives flag sprite "Uruguay" and score text
		// "120". Each section needs at least five entries, each with a colon; otherwise indexing
		// throws and the coroutine stops before the local player's fields are set.
		for(i=0; i<5; i++){
		
		//Paises-banderas
		parPaisArr = paisesArr[i];
		paisArr = parPaisArr.Split(new string[]{":"}, StringSplitOptions.None)[0];
		puntajePais = parPaisArr.Split(new string[]{":"}, StringSplitOptions.None)[1];
		paisPais[i] = paisArr;
		paisPuntaje[i] = puntajePais;
		
		parPersonasArr = personasArr[i];		
		personasPersona = parPersonasArr.Split(new string[]{":"}, StringSplitOptions.None)[0];
		personasPuntaje = parPersonasArr.Split(new string[]{":"}, StringSplitOptions.None)[1];		
		personas[i] = personasPersona;
		personasPuntajes[i] = personasPuntaje;
		
		}
		
		for(i=0; i<5; i++){
			this.banderas[i].SetSprite(paisPais[i]);
			this.puntajePaisText[i].text = paisPuntaje[i];
			this.puntajePaisText[i].Commit();
		}
		
		for(i=0; i<this.personas.Length; i++){
			this.personaText[i].text = personas[i];
			this.personaText[i].Commit();
			
			this.personaPuntajesText[i].text = personasPuntajes[i];
			this.personaPuntajesText[i].Commit();
		}
		
	}
}
