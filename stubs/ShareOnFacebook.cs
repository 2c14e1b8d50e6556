// Stand-in for the Facebook Android plugin (the Java class com.example.facebookunity.ShareOnFacebook),
// a sign-in service: nobody is logged in, so shares are not made and invites invite nobody, unless
// a test's own LogIn call logs a user in with the answer to give.
namespace com.example.facebookunity
{
	public class ShareOnFacebook
	{
		internal static string usuario;
		string respuesta;
		/// <summary>A test's own call: a user logs in, and the plugin answers with respuesta.</summary>
		public static void LogIn(string respuesta) => usuario = respuesta;
		public static ShareOnFacebook instance(string appId) => new ShareOnFacebook();
		public void shareRecord(string texto, string url) => respuesta = usuario ?? "tipo2";
		public string shareRecordIfLogued() => usuario == null ? "error" : "llamo";
		public void inviteFriends() => respuesta = usuario ?? "cantidad0";
		public string inviteFriendsIfLogued() => shareRecordIfLogued();
		public string verResponse() => respuesta;
	}
}
