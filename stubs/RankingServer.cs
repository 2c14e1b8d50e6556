// Stand-in for the game's ranking server: serves a ranking file over HTTP on 127.0.0.1, at the
// path that paises asks for, in the format paises.armarRanking reads.
using System.IO;
using System.Net;
using System.Threading.Tasks;

public static class RankingServer
{
	public static HttpListener Start(int puerto, string archivo)
	{
		var servidor = new HttpListener();
		servidor.Prefixes.Add("http://127.0.0.1:" + puerto + "/ext/grillo/");
		servidor.Start();
		Task.Run(async () =>
		{
			while (servidor.IsListening)
			{
				var pedido = await servidor.GetContextAsync();
				pedido.Response.OutputStream.Write(File.ReadAllBytes(archivo));
				pedido.Response.Close();
			}
		});
		return servidor;
	}
}
