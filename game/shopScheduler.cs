/*
 * Runs the shop for buying extra lives and for earning one free life by sharing or inviting
 * friends, and disposes of its own object once the shop closes. Store purchases go through Soomla:
 * a buy request raises a flag, and Update polls the item balance until the purchase lands. Web
 * purchases connect once to PlayerIO and can confirm a vault item by polling. Share and invite
 * flows are coroutines that poll plugin or field results. Each successful path ends in
 * finalizacionCompra, which stores the lives, revives the player or restarts the menu effects,
 * then destroys the shop.
 */
using System.Collections.Generic;
using PlayerIOClient;

[System.Serializable]
public class shopScheduler : UnityEngine.MonoBehaviour {
    UnityEngine.GameObject camaraFrontal;
    /// <summary>
    /// Result of a share request. Nothing in this class assigns it, so another component must set
    /// it. share waits while it is still empty, and treats "tipo1" as success.
    /// </summary>
    public string respuesta = string.Empty;
    public UnityEngine.Animation anim;
	public bool shopDesdeMenu;
    int logueado = -1;
    readonly int UNLOGED;
    readonly int CANCELED = 1;
    readonly int LOGED = 2;
    readonly string APPID = "YOUR_FACEBOOK_APP_ID";
    Client myClient;
    /// <summary>
    /// Instance of the processing overlay, created after a PlayerIO connect. finalizacionCompra and
    /// onClose destroy it if it exists.
    /// </summary>
    UnityEngine.GameObject procesingPurchase;
    string strAviso = "Nada";
    /// <summary>
    /// Life count from the last compraWeb call, kept so tryAgain can repeat the same purchase.
    /// </summary>
    int extraLifesAComprar;
    /// <summary>
    /// Set by compraAndroid and cleared by Update, so the balance poll runs only while a store
    /// purchase is pending.
    /// </summary>
    bool testingCompra=false;
    /// <summary>
    /// Store item id of the pending purchase, built as "lifes" plus the amount, for example
    /// "lifes15".
    /// </summary>
    string tipoCompraExtraLifes;
	public UnityEngine.GameObject couponCode;
    public UnityEngine.GameObject boton10FB, boton20FB, botonShareFB;
    // Use this for initialization
    void Start () {
        // Shown buttons depend on the stored "cantJugada" minus one. A value of 1 becomes 0 and
        // leaves only the share button. A value of 2 becomes 1 and leaves only the 10-friend
        // invite. Any other value leaves only the 20-friend invite. When opened from the menu, all
        // three buttons are hidden first, and the block below only hides buttons, so they all stay
        // hidden.
        camaraFrontal = UnityEngine.GameObject.Find ("tk2dCameraFijaFrontal");
        if (shopDesdeMenu) {
            boton10FB.active = false;
            boton20FB.active = false;
            botonShareFB.active = false;
        }
		// The store must be initialized before any BuyItem or balance query made by compraAndroid
		// and Update.
		Soomla.Store.SoomlaStore.Initialize (new Soomla.Store.Example.ventas ());
        int cant = UnityEngine.PlayerPrefs.GetInt("cantJugada");
        cant--;
        if (cant == 0) {
            boton10FB.active = false;
            boton20FB.active = false;
        } else if (cant == 1) {
            botonShareFB.active = false;
            boton20FB.active = false;
        } else {
            botonShareFB.active = false;
            boton10FB.active = false;
        }
	}
	
	// Update is called once per frame
	void Update () {

        // BuyItem finishes asynchronously, so each frame checks whether the pending item has
        // arrived.
        if (testingCompra && Soomla.Store.StoreInventory.GetItemBalance(tipoCompraExtraLifes) > 0) {
            testingCompra = false;
            UnityEngine.Debug.Log("balance " + Soomla.Store.StoreInventory.GetItemBalance(tipoCompraExtraLifes));
            // Taking the unit back returns the balance to zero, so a later purchase of the same
            // pack is detected again rather than firing at once.
            Soomla.Store.StoreInventory.TakeItem(tipoCompraExtraLifes, 1);
            UnityEngine.Debug.Log("nuevo balance " + Soomla.Store.StoreInventory.GetItemBalance(tipoCompraExtraLifes));
            // The life count is read back from the item id. "lifes15" splits on "lifes" into ""
            // and "15", which gives 15.
            string cantidadComprada = tipoCompraExtraLifes.Split(new string[] { "lifes" }, System.StringSplitOptions.None)[1];
            int extraLifesCompradas = int.Parse(cantidadComprada);
            StartCoroutine(finalizacionCompra(extraLifesCompradas));
        }

	}

	/// <summary>
	/// Buy button handlers differ only in the life amount and the analytics labels.
	/// </summary>
	public void onBotonCompra1(){
		if(UnityEngine.PlayerPrefs.GetInt("fx")==1)
			audio.Play();
		compra(3);
        // The "compra" key is written as soon as any buy button is pressed, so the first-purchase
        // event is logged only once across sessions, whether or not that purchase completes.
        if (!UnityEngine.PlayerPrefs.HasKey("compra")) {
            ((GoogleAnalyticsHelper)UnityEngine.GameObject.Find("googleAnalyticHelper").GetComponent(typeof(GoogleAnalyticsHelper))).logEvent("ventas", "primeraCompra1", 0);
            UnityEngine.PlayerPrefs.SetInt("compra", 1);
        }
        ((GoogleAnalyticsHelper)UnityEngine.GameObject.Find("googleAnalyticHelper").GetComponent(typeof(GoogleAnalyticsHelper))).logEvent("ventas", "compra1" , 0);
	}
	public void onBotonCompra2(){
		if(UnityEngine.PlayerPrefs.GetInt("fx")==1)
			audio.Play();
		compra(6);
        if (!UnityEngine.PlayerPrefs.HasKey("compra")) {
            ((GoogleAnalyticsHelper)UnityEngine.GameObject.Find("googleAnalyticHelper").GetComponent(typeof(GoogleAnalyticsHelper))).logEvent("ventas", "primeraCompra2", 0);
            UnityEngine.PlayerPrefs.SetInt("compra", 1);
        }
		((GoogleAnalyticsHelper)UnityEngine.GameObject.Find("googleAnalyticHelper").GetComponent(typeof(GoogleAnalyticsHelper))).logEvent("ventas", "compra2" , 0);
	}
	public void onBotonCompra3(){
		if(UnityEngine.PlayerPrefs.GetInt("fx")==1)
			audio.Play();
		compra(15);
        if (!UnityEngine.PlayerPrefs.HasKey("compra")) {
            ((GoogleAnalyticsHelper)UnityEngine.GameObject.Find("googleAnalyticHelper").GetComponent(typeof(GoogleAnalyticsHelper))).logEvent("ventas", "primeraCompra3", 0);
            UnityEngine.PlayerPrefs.SetInt("compra", 1);
        }
		((GoogleAnalyticsHelper)UnityEngine.GameObject.Find("googleAnalyticHelper").GetComponent(typeof(GoogleAnalyticsHelper))).logEvent("ventas", "compra3" , 0);
	}
	public void onBotonCompra4(){
		if(UnityEngine.PlayerPrefs.GetInt("fx")==1)
			audio.Play();
		compra(50);
        if (!UnityEngine.PlayerPrefs.HasKey("compra")) {
            ((GoogleAnalyticsHelper)UnityEngine.GameObject.Find("googleAnalyticHelper").GetComponent(typeof(GoogleAnalyticsHelper))).logEvent("ventas", "primeraCompra4", 0);
            UnityEngine.PlayerPrefs.SetInt("compra", 1);
        }
		((GoogleAnalyticsHelper)UnityEngine.GameObject.Find("googleAnalyticHelper").GetComponent(typeof(GoogleAnalyticsHelper))).logEvent("ventas", "compra4" , 0);
	}
	public void onBotonCompra5(){
		if(UnityEngine.PlayerPrefs.GetInt("fx")==1)
			audio.Play();
		compra(200);
        if (!UnityEngine.PlayerPrefs.HasKey("compra")) {
            ((GoogleAnalyticsHelper)UnityEngine.GameObject.Find("googleAnalyticHelper").GetComponent(typeof(GoogleAnalyticsHelper))).logEvent("ventas", "primeraCompra5", 0);
            UnityEngine.PlayerPrefs.SetInt("compra", 1);
        }
		((GoogleAnalyticsHelper)UnityEngine.GameObject.Find("googleAnalyticHelper").GetComponent(typeof(GoogleAnalyticsHelper))).logEvent("ventas", "compra5" , 0);
	}
	public void onBotonFB(){
		if(UnityEngine.PlayerPrefs.GetInt("fx")==1)
			audio.Play();
        StartCoroutine(share(1));

	}
    public void onBoton10FB() {
        if (UnityEngine.PlayerPrefs.GetInt("fx") == 1)
            audio.Play();
        StartCoroutine(onInvitarAmigosAndroid(10));
    }

    public void onBoton20FB() {
        if (UnityEngine.PlayerPrefs.GetInt("fx") == 1)
            audio.Play();
        StartCoroutine(onInvitarAmigosAndroid(20));
    }
    /// <summary>
    /// Asks the Android plugin to invite friends. It grants one free life only if the reported
    /// invite count is greater than cant.
    /// </summary>
    public System.Collections.IEnumerator onInvitarAmigosAndroid(int cant) {
        UnityEngine.Debug.Log("trato de invitar " + cant + " amigos");
        UnityEngine.AndroidJavaClass pluginClass = new UnityEngine.AndroidJavaClass("com.example.facebookunity.ShareOnFacebook");
        UnityEngine.AndroidJavaObject jo = pluginClass.CallStatic<UnityEngine.AndroidJavaObject>("instance", APPID);
        UnityEngine.Debug.Log("antes del invite Friends");
        jo.Call("inviteFriends");
        bool salir=false;
        string respuesta = string.Empty;
        string tipoLlamado=null;
        // Polls until the plugin reports it has made the call or hit an error. A "notLogued"
        // answer waits two seconds before asking again.
        while (!salir) {
            tipoLlamado=jo.Call<string>("inviteFriendsIfLogued");
            UnityEngine.Debug.Log("tipoLlamado " + tipoLlamado);
            if (tipoLlamado == "llamo" || tipoLlamado=="error")
                salir = true;
            else if (tipoLlamado == "notLogued")
                yield return new UnityEngine.WaitForSeconds(2);
        }
        salir = false;
        // Polls once per second until the plugin response contains the "cantidad" marker.
        while (!salir) {
            yield return new UnityEngine.WaitForSeconds(1);
            respuesta = jo.Call<string>("verResponse");
            if (respuesta != null && respuesta.Contains("cantidad"))
                salir = true;
        }
        UnityEngine.Debug.Log("respuesta" + respuesta);
        // The text between the first "cantidad" marker and any next marker is parsed as the count.
        // With "cantidad12" and cant 10, 12 is greater than 10, so one life is granted.
        respuesta = respuesta.Split(new string[] { "cantidad" }, System.StringSplitOptions.None)[1];
        int cantidad = int.Parse(respuesta);
        if (cantidad > cant) {
            ((GoogleAnalyticsHelper)UnityEngine.GameObject.Find("googleAnalyticHelper").GetComponent(typeof(GoogleAnalyticsHelper))).logEvent("marketing", "inivitarAmigos" + cant, 0);            
            StartCoroutine(finalizacionCompra(1));
        }
    }


    /// <summary>
    /// Every purchase, whatever the platform, goes through the Soomla path.
    /// </summary>
    public void compra(int extraLifes) {
        compraAndroid(extraLifes);
	}

    public void compraAndroid(int extraLifes) {

        tipoCompraExtraLifes = "lifes" + extraLifes;
        Soomla.Store.StoreInventory.BuyItem(tipoCompraExtraLifes);
        testingCompra = true;   
    }

    public void tryAgain() {
        // Repeats the web purchase using the amount remembered by compraWeb. It requires myClient
        // to be connected already.
        clienteConectadoCompra(extraLifesAComprar);
    }

    public void checkObj() {
        PayVault PV = myClient.PayVault;
        // Reads history entries from offset 0, up to 10 of them, and logs the provider price of
        // the first entry.
        PV.ReadHistory(0u, 10u, delegate(PayVaultHistoryEntry[] history) {
            if (history.Length > 0) {
                string precio = history[0].ProviderPrice;
                UnityEngine.Debug.Log("compro " + precio);
            }
            else
                UnityEngine.Debug.Log("historia 0");
        });
    }

    public void compraWeb(int extraLifes){
        extraLifesAComprar = extraLifes;
        UnityEngine.Debug.Log("realizando comnpra");
        // The PlayerIO client is created once and reused. Later calls go straight to the purchase
        // step.
        if (myClient == null) {
            PlayerIO.UnityInit(this);
            PlayerIO.Connect("YOUR_PLAYERIO_GAME_ID", "public", "clienteDemo", null/* auth arguments*/, null, null, delegate(Client client) {
                UnityEngine.Debug.Log("Cliente conectado con exito");
                myClient = client;
                procesingPurchase = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("procesingPurchase"));
                clienteConectadoCompra(extraLifes);
		     }, delegate(PlayerIOError error) {
                // On a connection failure, an error prefab is shown and the shop destroys itself
                // three seconds later.
                UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("compraError"));
			    UnityEngine.Debug.Log ("Cliente con Error");
                UnityEngine.Object.Destroy(procesingPurchase);
                StartCoroutine(esperarDestruccionOferta());
		     });
        } else
            clienteConectadoCompra(extraLifes);
	}

    System.Collections.IEnumerator esperarDestruccionOferta() {
        yield return new UnityEngine.WaitForSeconds(3);

        UnityEngine.Object.Destroy(this.gameObject);
    }
    /// <summary>
    /// Opens the payment page in a new browser window through ExternalEval, which needs a web
    /// player hosted in a page.
    /// </summary>
    public void clienteConectadoCompra(int extraLifes) {
        string tipoCompra = "lifes" +extraLifes;
		 UnityEngine.Debug.Log("comprando "+tipoCompra);
        PayVault PV = myClient.PayVault;
        Dictionary<string, string> dic = new Dictionary<string,string>();
        dic.Add("currency", "USD");
        dic.Add("item_name", tipoCompra);
        BuyItemInfo[] ar = new BuyItemInfo[1];
        ar[0] = new BuyItemInfo(tipoCompra);
        string tuURLParaRealizarCompra = "http://api.playerio.com/payvault/paypal/coinsredirect?gameid=YOUR_PLAYERIO_GAME_ID&connectuserid=clienteDemo&connection=public&coinamount=100&currency=USD&item_name=lifes3";
        UnityEngine.Application.ExternalEval("window.open('" + tuURLParaRealizarCompra + "', '_blank')");
    }

    /// <summary>
    /// Maps a vault price to a life count. The tiers match the buy buttons: 99 gives 3, 199 gives
    /// 6, 499 gives 15, 999 gives 50 and 1799 gives 200. Any other price gives 0.
    /// </summary>
    public int ObtenerCantidadExtraLifes(int lifeInt) {
        if (lifeInt == 99)
            return 3;
        else if (lifeInt == 199)
            return 6;
        else if (lifeInt == 499)
            return 15;
        else if (lifeInt == 999)
            return 50;
        else if (lifeInt == 1799)
            return 200;
        else
            return 0;
    }

    /// <summary>
    /// Refreshes the PayVault once per second until an item with key tipoCompra appears. It then
    /// reads the item's PriceUSD, converts it to lives, consumes the item and finishes the
    /// purchase. For example, a price of 499 grants 15 lives.
    /// </summary>
    public System.Collections.IEnumerator chequearTransaccion(string tipoCompra) {
        bool salir=false;
        while (!salir) {
            PayVault PV = myClient.PayVault;
            PV.Refresh(delegate() {
                VaultItem itemCompra = myClient.PayVault.First(tipoCompra);
                if (itemCompra != null) {
                    UnityEngine.Debug.Log("el usuario compro el articulo " + itemCompra.ToString());
                    VaultItem[] vaultItemArray = new VaultItem[1];
                    vaultItemArray[0] = itemCompra;
                    int pricee = itemCompra.GetInt("PriceUSD");
                    int cantExtraLifes = ObtenerCantidadExtraLifes(pricee);
                    UnityEngine.Debug.Log("compre " + pricee + " cantExtraLifes " + cantExtraLifes);
                    PV.Consume(vaultItemArray, delegate() {
                        UnityEngine.Debug.Log("consumi el articulo");
                        // salir is set inside the consume callback, which is captured by the
                        // coroutine's loop, so polling stops only after the item is consumed.
                        salir = true;
                        StartCoroutine(finalizacionCompra(cantExtraLifes));
                    });

                }
            
            });
            if (!salir)
                yield return new UnityEngine.WaitForSeconds(1);
        }
       
    }
	
	/// <summary>
	/// Common end of every reward path. An amount of 1 marks a free share or invite reward, and
	/// skips the success popup and its three-second wait.
	/// </summary>
	public System.Collections.IEnumerator finalizacionCompra	(int extraLifes){
        UnityEngine.Debug.Log("seteando extraLifes en " + extraLifes);
        if (procesingPurchase != null)
            UnityEngine.Object.Destroy(procesingPurchase);
		if(extraLifes != 1){
			UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("compraExitosa"));
			yield return new UnityEngine.WaitForSeconds(3);
		}
		if(shopDesdeMenu){
			int cantVidas = UnityEngine.PlayerPrefs.GetInt("extraLifes");
			// From the menu, the stored lives are raised to at least 9 before the purchase is
			// added. For example, a stored 4 plus 6 bought becomes 9 + 6 = 15.
			if(cantVidas < 9)
				cantVidas=9;
            UnityEngine.PlayerPrefs.SetInt("extraLifes", extraLifes + cantVidas);
		}
		else
			UnityEngine.PlayerPrefs.SetInt("extraLifes", extraLifes);
		if(!shopDesdeMenu)
            ((criki)UnityEngine.GameObject.Find("criki").GetComponent(typeof(criki))).revivirPorCompraDeVidas(extraLifes);
		else
			activarFireHumo();
		// Destroying the object ends the shop. Unity stops any other coroutines still running on
		// this component.
		UnityEngine.Object.Destroy (this.gameObject);
	}

    public System.Collections.IEnumerator share(int tipo) {
        string textoACompartir = null;
        fbScheduler fbSchedulerJS = (fbScheduler)UnityEngine.GameObject.Find("fbScheduler").GetComponent(typeof(fbScheduler));
        if (UnityEngine.Application.systemLanguage.ToString() == "Spanish")
            textoACompartir = "Estoy jugando a Run Criki, puedes hacer mas kilometros que yo?";
        else
            textoACompartir = "I'm playing this runner Game of a pothead cricket!";
        // This object's name is passed with the share text, and the result is awaited through the
        // respuesta field.
        StartCoroutine(fbSchedulerJS.onShareAndroid(textoACompartir,name));
        // Waits in one-second steps for as long as respuesta stays empty.
        while (respuesta == string.Empty) {
            yield return new UnityEngine.WaitForSeconds(1);
            UnityEngine.Debug.Log("esperando Respuesta");
        }
        UnityEngine.Debug.Log("llego respuesta " + respuesta);
        if (respuesta == "tipo1") {
            UnityEngine.GameObject.Find("connectionFB").GetComponent<tk2dSprite>().SetSprite("Connect_sharing_01");
            if (tipo == 1)
                ((GoogleAnalyticsHelper)UnityEngine.GameObject.Find("googleAnalyticHelper").GetComponent(typeof(GoogleAnalyticsHelper))).logEvent("marketing", "vidasShareConExito1", 0);
            else
                ((GoogleAnalyticsHelper)UnityEngine.GameObject.Find("googleAnalyticHelper").GetComponent(typeof(GoogleAnalyticsHelper))).logEvent("marketing", "vidasShareConExito2", 0);
        }
        else {
            UnityEngine.GameObject.Find("connectionFB").GetComponent<tk2dSprite>().SetSprite("Connect_error_01");
            ((GoogleAnalyticsHelper)UnityEngine.GameObject.Find("googleAnalyticHelper").GetComponent(typeof(GoogleAnalyticsHelper))).logEvent("marketing", "vidasShareConError", 0);
        }
        // The status sprite and animation play for both outcomes, before the three-second pause.
        anim["fb"].speed = 0.5f;
        anim.Play("fbzchico");
        yield return new UnityEngine.WaitForSeconds(3);
        // Only a successful share of type 1 grants the free life.
        if (tipo == 1 && respuesta == "tipo1")
            StartCoroutine(finalizacionCompra(1));
    }

	public void onCouponCode(){
		couponCode.active = true;
	}

	public void onClose(){
		// Closing restarts the menu particle effects, removes any processing overlay and destroys
		// the shop.
		activarFireHumo();
		if(procesingPurchase!=null)
			UnityEngine.Object.Destroy(procesingPurchase);
		UnityEngine.Object.Destroy (this.gameObject);
	}
	public void activarFireHumo(){
		// The smoke and fire emitters are turned back on only when the shop was opened from the
		// menu.
		if(shopDesdeMenu){
			UnityEngine.GameObject humo = UnityEngine.GameObject.Find("humo");
			UnityEngine.GameObject fire = UnityEngine.GameObject.Find("fire");
			((UnityEngine.ParticleSystem)humo.GetComponent(typeof(UnityEngine.ParticleSystem))).enableEmission = true;
			((UnityEngine.ParticleSystem)fire.GetComponent(typeof(UnityEngine.ParticleSystem))).enableEmission = true;
		}
	}

    public void shareWEB(int tipo){
	}
}
