// Stand-ins for Google Analytics (GoogleAnalyticsHelper: events go to the log) and AdMob
// (AdMobController: a banner that can be hidden), services not rebuilt here.
using UnityEngine;

public class GoogleAnalyticsHelper : MonoBehaviour
{
	public void logEvent(string categoria, string accion, long valor) => Debug.Log("analytics " + categoria + " " + accion + " " + valor);
}

public class AdMobController : MonoBehaviour
{
	public bool bannerVisible = true;
	public void hideAdd() => bannerVisible = false;
}
