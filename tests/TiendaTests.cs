/*
 * Tests the lives shop, opened from the home screen or during play, and how Facebook share and
 * invite results are routed. Each test drives the game through command strings such as "shop",
 * "wait" and "send <object> <method>". It then checks Soomla item balances, PlayerPrefs, which
 * scene objects exist and the text written to the log. Purchases are completed from outside the
 * game, through StoreInventory.GiveItem or PayVault.Deposit, so the checks can show that nothing
 * is granted before payment.
 */
using com.example.facebookunity;
using PlayerIOClient;
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>The shop in game and from the menu, and the Facebook answers' routing.</summary>
public class TiendaTests : Juego
{
	[Fact]
	public void comprarVidas()
	{
		// Button 2 is the six-life pack: pressing it logs the first-purchase and purchase
		// analytics events but grants nothing until the item arrives.
		correr("pref fx 1", "wait 1", "shop", "wait 0.1", "send shop(Clone) onBotonCompra2", "wait 0.9");
		Assert.Equal(0, StoreInventory.GetItemBalance("lifes6"));
		Assert.Null(obj("compraExitosa(Clone)"));
		Assert.True(c<AudioSource>("shop(Clone)").isPlaying);
		Assert.Contains("analytics ventas primeraCompra2 0", log.ToString());
		Assert.Contains("analytics ventas compra2 0", log.ToString());
		// Cleared here so that the later check proves the completed purchase set it back to true.
		c<criki>("criki").comenzar = false;
		// Within 0.1 s the lifes6 balance is back to 0, so the granted item is turned into
		// extraLifes rather than kept in the inventory.
		StoreInventory.GiveItem("lifes6", 1);
		hacer("wait 0.1");
		Assert.Equal(0, StoreInventory.GetItemBalance("lifes6"));
		Assert.NotNull(obj("compraExitosa(Clone)"));
		hacer("wait 3");
		Assert.Equal(6, PlayerPrefs.GetInt("extraLifes"));
		Assert.True(c<criki>("criki").comenzar);
		Assert.Null(obj("shop(Clone)"));
		// Pack 1 adds to the existing count: a preset 30 plus the three lives of lifes3 gives the
		// 33 checked below.
		jugar("home", "pref extraLifes 30", "shop", "wait 0.1", "send shop(Clone) onBotonCompra1", "wait 0.1");
		StoreInventory.GiveItem("lifes3", 1);
		hacer("wait 3.2");
		Assert.Equal(33, PlayerPrefs.GetInt("extraLifes"));
		Assert.True(c<ParticleSystem>("humo").enableEmission && c<ParticleSystem>("fire").enableEmission);
		Assert.Null(obj("shop(Clone)"));
	}

	[Fact]
	public void tiendaSinPagarNoDaNada()
	{
		jugar("home", "shop", "wait 0.1");
		// All five buttons are pressed with no payment; each must log "not paid" and leave its
		// lifes item at 0.
		for (int boton = 1; boton <= 5; boton++) hacer("send shop(Clone) onBotonCompra" + boton);
		hacer("send shop(Clone) finalizacionCompra 50");
		hacer("wait 5");
		foreach (var vidas in new[] { 3, 6, 15, 50, 200 })
		{
			Assert.Contains("market: lifes" + vidas + " not paid", log.ToString());
			Assert.Equal(0, StoreInventory.GetItemBalance("lifes" + vidas));
		}
		// Only the first button pressed is expected to log a first-purchase event, so
		// primeraCompra2 must be absent.
		Assert.Contains("primeraCompra1", log.ToString());
		Assert.DoesNotContain("primeraCompra2", log.ToString());
		Assert.Empty(Host.errores);
		Assert.NotNull(obj("shop(Clone)"));
		Assert.False(PlayerPrefs.HasKey("extraLifes"));
	}

	[Fact]
	public void tiendaFacebook()
	{
		// With cantJugada at 1 only the share button shows; at 2 and 3 the invite-10 and invite-20
		// buttons show instead.
		correr("pref cantJugada 1", "wait 1", "shop", "wait 0.1");
		Assert.True(obj("botonShareFB").active);
		Assert.False(obj("boton10FB").active || obj("boton20FB").active);
		ShareOnFacebook.LogIn("tipo1");
		hacer("send shop(Clone) onBotonFB");
		// The share must reach the success sprite within 5 s; the shop then closes and grants
		// exactly one life.
		hasta(() => c<tk2dSprite>("connectionFB").spriteName == "Connect_sharing_01", 5);
		Assert.Contains("analytics marketing vidasShareConExito1 0", log.ToString());
		hasta(() => obj("shop(Clone)") == null, 4);
		Assert.Equal(1, PlayerPrefs.GetInt("extraLifes"));
		correr("pref cantJugada 2", "wait 1", "shop", "send shop(Clone) onCouponCode");
		Assert.True(obj("couponCode").active);
		hacer("send shop(Clone) onClose", "wait 0.02");
		Assert.Null(obj("shop(Clone)"));
	}

	[Fact]
	public void facebookSinUsuarioEInvitaciones()
	{
		// Nobody logged in: the share fails and gives nothing. Invites give a life only past the count asked.
		correr("wait 1", "shop", "wait 0.1", "send shop(Clone) onBotonFB", "wait 8");
		Assert.Equal("Connect_error_01", c<tk2dSprite>("connectionFB").spriteName);
		Assert.Contains("vidasShareConError", log.ToString());
		Assert.NotNull(obj("shop(Clone)"));
		correr("pref cantJugada 2", "wait 1", "shop", "wait 0.1");
		Assert.True(obj("boton10FB").active);
		Assert.False(obj("botonShareFB").active || obj("boton20FB").active);
		ShareOnFacebook.LogIn("cantidad10");
		hacer("send shop(Clone) onBoton10FB", "wait 5");
		Assert.NotNull(obj("shop(Clone)"));
		correr("pref cantJugada 3", "wait 1", "shop", "wait 0.1");
		Assert.True(obj("boton20FB").active);
		ShareOnFacebook.LogIn("cantidad21");
		hacer("send shop(Clone) onBoton20FB", "wait 5");
		Assert.Contains("analytics marketing inivitarAmigos20 0", log.ToString());
		Assert.Null(obj("shop(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("extraLifes"));
		Assert.Empty(Host.errores);
	}

	[Fact]
	public void compraWeb()
	{
		// Offline, a web purchase shows the error popup at once and the shop closes about three
		// seconds later.
		jugar("home", "offline", "shop", "wait 0.1", "send shop(Clone) compraWeb 6", "wait 0.1");
		Assert.NotNull(obj("compraError(Clone)"));
		Assert.Contains("Cliente con Error", log.ToString());
		hacer("wait 3");
		Assert.Null(obj("shop(Clone)"));
		jugar("home", "shop", "wait 0.1", "send shop(Clone) compraWeb 6", "wait 0.1");
		Assert.NotNull(obj("procesingPurchase(Clone)"));
		Assert.Contains("ExternalEval window.open('http://api.playerio.com/payvault/", log.ToString());
		// Checking before any deposit finds an empty history ("historia 0"), and the shop stays
		// open.
		hacer("send shop(Clone) checkObj", "send shop(Clone) chequearTransaccion lifes6", "wait 2");
		Assert.Contains("historia 0", log.ToString());
		Assert.NotNull(obj("shop(Clone)"));
		// After 199 is deposited, tryAgain logs the purchase and empties the vault entry, so First
		// returns null.
		PayVault.Deposit("lifes6", 199);
		hacer("send shop(Clone) checkObj", "send shop(Clone) tryAgain", "wait 1.1");
		Assert.Contains("compro 199", log.ToString());
		Assert.Null(obj("procesingPurchase(Clone)"));
		Assert.Null(new PayVault().First("lifes6"));
		hacer("wait 3");
		Assert.Equal(15, PlayerPrefs.GetInt("extraLifes"));
		Assert.Null(obj("shop(Clone)"));
		var tienda = new GameObject("tienda").AddComponent<shopScheduler>();
		// Each price maps to a pack size: 99→3, 199→6, 499→15, 999→50, 1799→200, and a price not
		// in that list, such as 100, gives 0.
		Assert.Equal(new[] { 3, 6, 15, 50, 200, 0 }, new[] { 99, 199, 499, 999, 1799, 100 }.Select(tienda.ObtenerCantidadExtraLifes));
	}

	[Fact]
	public void respuestasDeFacebook()
	{
		jugar("GUIRanking", "wait 0.1");
		var fb = c<fbScheduler>("fbScheduler");
		ShareOnFacebook.LogIn("tipo1");
		// The answer is delivered to the scheduler named by the second argument.
		fb.StartCoroutine(fb.onShareAndroid("hola", "rankingScheduler"));
		hasta(() => c<rankingScheduler>("rankingScheduler").respuesta == "tipo1", 5);
		jugar("home", "wait 0.1");
		fb = c<fbScheduler>("fbScheduler");
		hacer("offline");
		// Offline, "tipo2" is checked with no wait in between, so it must already be set by the
		// time the next line runs.
		fb.StartCoroutine(fb.onShareAndroid("hola", "homeScheduler"));
		Assert.Equal("tipo2", c<home>("homeScheduler").respuesta);
		fb.StartCoroutine(fb.onInvitarAmigos());
		hacer("wait 3");
		Assert.Contains("luego del invite Friends", log.ToString());
		Assert.Empty(Host.errores);
	}
}
