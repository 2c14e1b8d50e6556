using UnityEngine;

/// <summary>
/// Once comenzar is on, shows 3, 2 and 1, one a second, then starts the run and hides itself.
/// </summary>
[System.Serializable]
public class startNumberos : MonoBehaviour {
	
	public bool comenzar;
	int numero=4;
	float timer;
	
	public void Update (){
		if (comenzar && (numero==4 || Time.time-timer>1)){
			numero--;
			timer=Time.time;
			if (numero==0){
				((sceneScheduler)GameObject.Find("sceneScheduler").GetComponent(typeof(sceneScheduler))).comenzar=true;
				gameObject.active=false;
			}
			else {
				((tk2dTextMesh)GetComponent(typeof(tk2dTextMesh))).text=numero.ToString();
				((tk2dTextMesh)GetComponent(typeof(tk2dTextMesh))).Commit();
			}
		}
	}
}
