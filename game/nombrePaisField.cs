/*
 * Runs a name-and-country form. Start opens the on-screen keyboard and builds one text label per
 * country under componentLista; each frame Update raycasts clicks from the tk2dCameraFijaFrontal
 * camera and then copies the keyboard text into textoMesh. A click on the name field reopens the
 * keyboard, one on the country selector shows the list, one on a country label hides it and writes
 * that country into countryText, and the OK button saves both texts to PlayerPrefs and destroys
 * this object. Start's order matters: the list is filled, sorted, prefixed and only then turned
 * into labels.
 */
using UnityEngine;
using System;

[System.Serializable()]
public class nombrePaisField : MonoBehaviour {
 
	/// <summary>
	/// Opened in Start and again on each click on the name field; nombreMethod reads its text every
	/// frame while it is non-null.
	/// </summary>
	private TouchScreenKeyboard keyboard;
	public	tk2dTextMesh textoMesh;
	public	GameObject okButton;
	 /// <summary>
	 /// Set in Start and not cleared anywhere in this class, so nombreMethod runs on every frame.
	 /// </summary>
	 bool deboPonerNombre;
	private GameObject tkCamera;
	/// <summary>
	/// Last keyboard text, passed back as the starting text when the keyboard is reopened, so
	/// typing resumes where it left off.
	/// </summary>
	private string text;
	private RaycastHit hit;
	private Ray ray;
	/// <summary>
	/// Parent of the country labels; the country selector shows it, and a country pick or a click
	/// that hits nothing hides it.
	/// </summary>
	public  GameObject lista;
	
    public tk2dTextMesh countryText;
	/// <summary>
	/// Holds 190 names after inicializarListaPaises and 208 after listaPais; crearLista makes one
	/// label per entry.
	/// </summary>
	private string[] startingItemList;
	/// <summary>
	/// Spacing between labels; it is negative, so each entry sits below the one before it.
	/// </summary>
	private float deltaY=-0.06f;
	public 	Transform componentLista;
	private float baseY=-0.28f;
	
	public virtual void Start () {
		
		tkCamera=GameObject.Find("tk2dCameraFijaFrontal");
		// The list and the OK button start hidden; nombreMethod shows the button once textoMesh
		// has text.
		lista.active=false;
		okButton.active=false;
		deboPonerNombre=true;
		// Opening the keyboard right away lets the player type without clicking the field first.
		keyboard = TouchScreenKeyboard.Open(text, TouchScreenKeyboardType.Default);
		
		inicializarListaPaises();
		// Only the 190 main names get sorted; listaPais then puts the 18 featured entries in
		// front, so those stay in their written order above the sorted rest.
		Array.Sort(startingItemList);
		
		listaPais();
		crearLista();
		
		
	
	}
	
	
	public virtual void Update () {
		
		// Clicks are handled before the text sync, so an OK press saves the text shown on the
		// previous frame.
		detectarBoton();
		if(deboPonerNombre)
		nombreMethod();


		
	}
	
	public virtual void nombreMethod()
	{
	
	
		// This check sees the text left from the previous frame, because the keyboard text is
		// copied in only further down.
		if(textoMesh.text.Length>0)
		{
		okButton.active=true;		
		}
		else
		{
		okButton.active=false;
		}
		
	

		// The label is overwritten with the keyboard text and committed every frame, so direct
		// edits to textoMesh.text do not last.
		if(keyboard!=null) {
           text=keyboard.text;
			
			
		  textoMesh.text=text;
          textoMesh.Commit();
			
        }
	
		// Off Android a fixed name replaces the text after the sync, without a Commit, and the OK
		// button therefore appears on the next frame.
		if(Application.platform!=RuntimePlatform.Android)
		textoMesh.text="tomi";
	
	
	}
	
	public virtual void detectarBoton()
	{
	
	if(Input.GetMouseButtonDown(0))
		{
			ray = ((Camera)tkCamera.GetComponent(typeof(Camera))).ScreenPointToRay(Input.mousePosition);
			// Rays reach 100 units; a miss hides the country list.
			if ( Physics.Raycast( ray, out hit, 100 ) )
			 {
	
					
					// Targets are told apart by object name, except country labels, which are
					// matched by the paises tag.
					var nombreTag = hit.transform.gameObject.name;
					
					
					if(hit.transform.gameObject!=null)
					{
					     // Contains matches any name that merely holds these words; the checks run
					     // in order, so the first match wins.
					     if(nombreTag.Contains("textoUser"))
						{
						Debug.Log("texto!!!USERR");
						keyboard = TouchScreenKeyboard.Open(text, TouchScreenKeyboardType.Default);

						}
						   
						
						else if(nombreTag.Contains("countrySelector"))
						{
						lista.active=true;
						}
						else if(hit.transform.tag=="paises")
						{
				        lista.active=false;
                        
						// crearLista names each label after its country, so the object name is the
						// country string.
						countryText.text=hit.transform.name;
						countryText.Commit();
						

						}					
						else if(nombreTag=="okButton")
						{
						// A helpSprite object with a helpMenu component must exist in the scene
						// when OK is pressed.
						var help=(helpMenu)GameObject.Find("helpSprite").GetComponent(typeof(helpMenu));
						help.habilitarTriggerYTimer();
						
						// The name is stored under miNombre2 and the country under miBandera; if
						// no country was picked, countryText keeps whatever it held before.
						PlayerPrefs.SetString("miNombre2",textoMesh.text);
						PlayerPrefs.SetString("miBandera",countryText.text);
						Debug.Log("guardando: "+ textoMesh.text+" bandera:"+countryText.text);
						// Destroying the object stops Update, so the form ignores later input.
						Destroy(gameObject);
																
						}
						
					}
					else
					lista.active=false;
					
						
			}
			
			
		
		
			else
			lista.active=false;
			
			
			
		}
	
	
	
	}
	
	
	/// <summary>
	/// Needs startingItemList filled first; each entry becomes a textoLista prefab loaded from
	/// Resources and named after that entry.
	/// </summary>
	public virtual void crearLista() {
		
		
		
		GameObject texto=null;
		for(var i=0; i < this.startingItemList.Length; i++) 
		{
		
		texto=(GameObject)GameObject.Instantiate(Resources.Load("textoLista"));
  	    texto.name=this.startingItemList[i];
		// The divider entry loses its collider, so clicks pass through it and it cannot be chosen
		// as a country.
		if(texto.name.Contains("---MORE COUNTRIES--"))
		((BoxCollider)texto.GetComponent(typeof(BoxCollider))).enabled=false;
		
		((tk2dTextMesh)texto.GetComponent(typeof(tk2dTextMesh))).text=this.startingItemList[i];
		((tk2dTextMesh)texto.GetComponent(typeof(tk2dTextMesh))).Commit();
		texto.layer=12;
  	    // Parenting keeps the world position, so the next lines work on the local position
  	    // converted into componentLista space.
  	    texto.transform.parent=componentLista;

		
		// x is zeroed, y gets the index offset and z is zeroed; for example, i = 2 adds -0.28 + 2
		// × -0.06 = -0.40 to the local y left after parenting.
		texto.transform.localPosition= new Vector3( 0, texto.transform.localPosition.y, texto.transform.localPosition.z);
		
		texto.transform.localPosition= new Vector3(texto.transform.localPosition.x, texto.transform.localPosition.y + baseY+deltaY*i, texto.transform.localPosition.z);
		
		texto.transform.localPosition= new Vector3( texto.transform.localPosition.x, texto.transform.localPosition.y, 0 );
		
		
	
		}
	
	}
	
	/// <summary>
	/// Builds the final 208-entry list: 17 featured names at 0 to 16, the divider at 17 and the 190
	/// sorted names at 18 to 207. startingItemList must hold at least 190 entries here, and none of
	/// the featured names appears in it, so no country is listed twice.
	/// </summary>
	public virtual void listaPais() {
	
	var auxiliar= new string[208];
	
	auxiliar[0]="Argentina";
	auxiliar[1]="Austria";
	auxiliar[2]="Brazil";
	auxiliar[3]="Canada";
	auxiliar[4]="Chile";
	auxiliar[5]="England";
	auxiliar[6]="Germany";
	auxiliar[7]="Italy";
	auxiliar[8]="Jamaica";
	auxiliar[9]="Netherlands";
	auxiliar[10]="Peru";
	auxiliar[11]="Portugal";
	auxiliar[12]="Uruguay";
	auxiliar[13]="USA";
	auxiliar[14]="Russia";
	auxiliar[15]="Spain";
	auxiliar[16]="Sweden";
	auxiliar[17]="---MORE COUNTRIES--";
	// Shift by 18: main name 0 goes to slot 18, and main name 189 goes to slot 207, the last one.
	for(var i=0; i < 190; i++) 
	{
	auxiliar[i+18]= this.startingItemList[i];
	}
	
	// Adding a country means changing 190 and 208 here together with the array size in
	// inicializarListaPaises.
	this.startingItemList= new string[208];
	for(var i=0; i < 208; i++) 
	{
	this.startingItemList[i]= auxiliar[i];
	}

	}
	
	
	/// <summary>
	/// Fills the 190 main names in no alphabetical order; Start sorts them afterward. Hyphens stand
	/// in for spaces, and these strings become the label object names and the saved country value.
	/// </summary>
	public virtual void inicializarListaPaises() {
	
	
	this.startingItemList= new string[190];


	this.startingItemList[ 0 ] = "Afghanistan";  
	this.startingItemList[ 1 ] = "Azerbaijan";  
	this.startingItemList[ 2 ] = "Bahrain";  
	this.startingItemList[ 3 ] = "Bangladesh";  
	this.startingItemList[ 4 ] = "Bhután"; 
	this.startingItemList[ 5 ] = "British-Indian-Ocean-Territ";  
	this.startingItemList[ 6 ] = "Brunei";  
	this.startingItemList[ 7 ] = "Cambodia";  
	this.startingItemList[ 8 ] = "China";  
	this.startingItemList[ 9 ] = "Christmas-Island";  
	this.startingItemList[ 10 ] = "Cocos-Islands";  
	this.startingItemList[ 11 ] = "East-Timor";  
	this.startingItemList[ 12 ] = "Hong-Kong";  
	this.startingItemList[ 13 ] = "India";  
	this.startingItemList[ 14 ] = "Indonesia";  
	this.startingItemList[ 15 ] = "Iran";  
	this.startingItemList[ 16 ] = "Iraq";  
	this.startingItemList[ 17 ] = "Israel";  
	this.startingItemList[ 18 ] = "Japan";  
	this.startingItemList[ 19 ] = "Jordan";  
	this.startingItemList[ 20 ] = "Kazakhstan";  
	this.startingItemList[ 21 ] = "Kuwait";  
	this.startingItemList[ 22 ] = "Kyrgyzstan";  
	this.startingItemList[ 23 ] = "Laos";  
	this.startingItemList[ 24 ] = "Lebanon";  
	this.startingItemList[ 25 ] = "Macau";  
	this.startingItemList[ 26 ] = "Malaysia";  
	this.startingItemList[ 27 ] = "Maldives";  
	this.startingItemList[ 28 ] = "Mongolia";  
	this.startingItemList[ 29 ] = "Myanmar";  
	this.startingItemList[ 30 ] = "Nepal";  
	this.startingItemList[ 31 ] = "North-Korea";  
	this.startingItemList[ 32 ] = "Oman";  
	this.startingItemList[ 33 ] = "Pakistan";  
	this.startingItemList[ 34 ] = "Palestine";  
	this.startingItemList[ 35 ] = "Philippines";  
	this.startingItemList[ 36 ] = "Qatar";  
	this.startingItemList[ 37 ] = "Saudi-Arabia";  
	this.startingItemList[ 38 ] = "Singapore";  
	this.startingItemList[ 39 ] = "South-Korea";  
	this.startingItemList[ 40 ] = "Sri-Lanka";  
	this.startingItemList[ 41 ] = "Syria";  
	this.startingItemList[ 42 ] = "Taiwan";  
	this.startingItemList[ 43 ] = "Tajikistan";  
	this.startingItemList[ 44 ] = "Thailand";  
	this.startingItemList[ 45 ] = "Turkmenistan";  
	this.startingItemList[ 46 ] = "United-Arab-Emirates";  
	this.startingItemList[ 47 ] = "Uzbekistan";  
	this.startingItemList[ 48 ] = "Vietnam";  
	this.startingItemList[ 49 ] = "Yemen";  
	this.startingItemList[ 50 ] = "Albania";  
	this.startingItemList[ 51 ] = "Andorra";  
	this.startingItemList[ 52 ] = "Armenia";  
	this.startingItemList[ 53 ] = "Belarus";  
	this.startingItemList[ 54 ] = "Belgium";  
	this.startingItemList[ 55 ] = "Bosnia-Herzegovina";  
	this.startingItemList[ 56 ] = "Bulgaria";  
	this.startingItemList[ 57 ] = "Croatia";  
	this.startingItemList[ 58 ] = "Cyprus";  
	this.startingItemList[ 59 ] = "Czech-Republic";  
	this.startingItemList[ 60 ] = "Denmark";  
	this.startingItemList[ 61 ] = "Estonia";  
	this.startingItemList[ 62 ] = "Faroe-Islands";  
	this.startingItemList[ 63 ] = "Finland";  
	this.startingItemList[ 64 ] = "France";  
	this.startingItemList[ 65 ] = "Georgia";  
	this.startingItemList[ 66 ] = "Greece";  
	this.startingItemList[ 67 ] = "Hungary";  
	this.startingItemList[ 68 ] = "Iceland";  
	this.startingItemList[ 69 ] = "Ireland";  
	this.startingItemList[ 70 ] = "Latvia";  
	this.startingItemList[ 71 ] = "Liechtenstein";  
	this.startingItemList[ 72 ] = "Lithuania";  
	this.startingItemList[ 73 ] = "Luxembourg";  
	this.startingItemList[ 74 ] = "Macedonia";  
	this.startingItemList[ 75 ] = "Malta";  
	this.startingItemList[ 76 ] = "Moldova";  
	this.startingItemList[ 77 ] = "Monaco";  
	this.startingItemList[ 78 ] = "Norway";  
	this.startingItemList[ 79 ] = "Poland";  
	this.startingItemList[ 80 ] = "Romania";  
	this.startingItemList[ 81 ] = "San-Marino";  
	this.startingItemList[ 82 ] = "Scotland";  
	this.startingItemList[ 83 ] = "Serbia-Montenegro";  
	this.startingItemList[ 84 ] = "Slovakia";  
	this.startingItemList[ 85 ] = "Slovenia";  
	this.startingItemList[ 86 ] = "Switzerland";  
	this.startingItemList[ 87 ] = "Turkey";  
	this.startingItemList[ 88 ] = "Ukraine";  
	this.startingItemList[ 89 ] = "United-Kingdom";  
	this.startingItemList[ 90 ] = "Vatican-City";  
	this.startingItemList[ 91 ] = "Wales";  
	this.startingItemList[ 92 ] = "Bolivia";  
	this.startingItemList[ 93 ] = "Colombia";  
	this.startingItemList[ 94 ] = "Ecuador";  
	this.startingItemList[ 95 ] = "Falkland-Islands";  
	this.startingItemList[ 96 ] = "French-Guiana";  
	this.startingItemList[ 97 ] = "Guyana";  
	this.startingItemList[ 98 ] = "Paraguay";  
	this.startingItemList[ 99 ] = "Suriname";  
	this.startingItemList[ 100 ] = "Venezuela";  
	this.startingItemList[ 101 ] = "Anguilla";  
	this.startingItemList[ 102 ] = "Antigua-Barbuda";  
	this.startingItemList[ 103 ] = "Aruba";  
	this.startingItemList[ 104 ] = "Barbados";  
	this.startingItemList[ 105] = "Belize";  
	this.startingItemList[ 106 ] = "Bermuda";  
	this.startingItemList[ 107 ] = "British-Virgin-Islands";  
	this.startingItemList[ 108 ] = "Cayman-Islands";  
	this.startingItemList[ 109 ] = "Costa-Rica";  
	this.startingItemList[ 110 ] = "Cuba";  
	this.startingItemList[ 111 ] = "Dominica";  
	this.startingItemList[ 112 ] = "Dominican-Republic";  
	this.startingItemList[ 113 ] = "El-Salvador";  
	this.startingItemList[ 114 ] = "Greenland";  
	this.startingItemList[ 115 ] = "Grenada";  
	this.startingItemList[ 116 ] = "Guadeloupe";  
	this.startingItemList[ 117 ] = "Guatemala";  
	this.startingItemList[ 118 ] = "Haiti";  
	this.startingItemList[ 119 ] = "Honduras";  
	this.startingItemList[ 120 ] = "Martinique";  
	this.startingItemList[ 121 ] = "Mexico";  
	this.startingItemList[ 122 ] = "Netherlands-Antilles";  
	this.startingItemList[ 123 ] = "Nicaragua";  
	this.startingItemList[ 124 ] = "Panama";  
	this.startingItemList[ 125 ] = "Puerto-Rico";  
	this.startingItemList[ 126 ] = "Saint-Lucia";  
	this.startingItemList[ 127 ] = "St-Kitts-Nevis";  
	this.startingItemList[ 128 ] = "St-Pierre-Miquelon";  
	this.startingItemList[ 129 ] = "St-Vincent-the-Grenadine";  
	this.startingItemList[ 130 ] = "The-Bahamas";  
	this.startingItemList[ 131 ] = "Trinidad-Tobago";  
	this.startingItemList[ 132 ] = "Turks-Caicos";  
	this.startingItemList[ 133 ] = "Virgin-Islands";  
	this.startingItemList[ 134 ] = "Algeria";  
	this.startingItemList[ 135 ] = "Angola";  
	this.startingItemList[ 136 ] = "Benin";  
	this.startingItemList[ 137 ] = "Botswana";  
	this.startingItemList[ 138 ] = "Burkina-Faso";  
	this.startingItemList[ 139 ] = "Burundi";  
	this.startingItemList[ 140 ] = "Cameroon";  
	this.startingItemList[ 141 ] = "Cape-Verde";  
	this.startingItemList[ 142 ] = "Central-African-Republic";  
	this.startingItemList[ 143 ] = "Chad";  
	this.startingItemList[ 144 ] = "Comoros";  
	this.startingItemList[ 145 ] = "Congo-Brazzaville";  
	this.startingItemList[ 146 ] = "Congo-Kinshasa";  
	this.startingItemList[ 147 ] = "Cote-dIvoire";  
	this.startingItemList[ 148 ] = "Djibouti";  
	this.startingItemList[ 149 ] = "Egypt";  
	this.startingItemList[ 150 ] = "Equatorial-Guinea";  
	this.startingItemList[ 151 ] = "Eritrea";  
	this.startingItemList[ 152 ] = "Ethiopia";  
	this.startingItemList[ 153 ] = "Gabon";  
	this.startingItemList[ 154 ] = "Gambia";  
	this.startingItemList[ 155 ] = "Ghana";  
	this.startingItemList[ 156 ] = "Guinea";  
	this.startingItemList[ 157 ] = "Guinea-Bissau";  
	this.startingItemList[ 158 ] = "Kenya";  
	this.startingItemList[ 159 ] = "Lesotho";  
	this.startingItemList[ 160 ] = "Liberia";  
	this.startingItemList[ 161 ] = "Libya";  
	this.startingItemList[ 162 ] = "Madagascar";  
	this.startingItemList[ 163 ] = "Malawi";  
	this.startingItemList[ 164 ] = "Mali";  
	this.startingItemList[ 165 ] = "Mauritania";  
	this.startingItemList[ 166 ] = "Mauritius";  
	this.startingItemList[ 167 ] = "Mayotte";  
	this.startingItemList[ 168 ] = "Morocco";  
	this.startingItemList[ 169 ] = "Mozambique";  
	this.startingItemList[ 170 ] = "Namibia";  
	this.startingItemList[ 171 ] = "Niger";  
	this.startingItemList[ 172 ] = "Nigeria";  
	this.startingItemList[ 173 ] = "Reunion";  
	this.startingItemList[ 174 ] = "Rwanda";  
	this.startingItemList[ 175 ] = "Sao-Tome-Principe";  
	this.startingItemList[ 176 ] = "Senegal";  
	this.startingItemList[ 177 ] = "Seychelles";  
	this.startingItemList[ 178 ] = "Sierra-Leone";  
	this.startingItemList[ 179 ] = "Somalia";  
	this.startingItemList[ 180 ] = "South-Africa";  
	this.startingItemList[ 181 ] = "Sudan";  
	this.startingItemList[ 182 ] = "Swaziland";  
	this.startingItemList[ 183 ] = "Tanzania";  
	this.startingItemList[ 184 ] = "Togo";  
	this.startingItemList[ 185 ] = "Tunisia";  
	this.startingItemList[ 186 ] = "Uganda";  
	this.startingItemList[ 187 ] = "Western-Sahara";  
	this.startingItemList[ 188 ] = "Zambia";  
	this.startingItemList[ 189 ] = "Zimbabwe";  
		
				
		
	
	
	
	}
}
