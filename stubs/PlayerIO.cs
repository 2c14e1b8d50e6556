// Stand-in for the PlayerIO payment client (PlayerIOClient), a billing server: Connect succeeds
// unless the device has no network, and the vault and its history stay empty (unpaid) unless a test's own Deposit puts a
// purchased item in them.
using System.Collections.Generic;
using System.Linq;

namespace PlayerIOClient
{
	public delegate void Callback();
	public delegate void Callback<T>(T valor);

	public class PlayerIOError { }

	public static class PlayerIO
	{
		public static void UnityInit(UnityEngine.MonoBehaviour juego) { }
		public static void Connect(string gameId, string connectionId, string userId, string auth, string partnerId, string[] segments, Callback<Client> exito, Callback<PlayerIOError> error)
		{
			if (UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.NotReachable) error(new PlayerIOError());
			else exito(new Client());
		}
	}

	public class Client
	{
		public PayVault PayVault = new PayVault();
	}

	public class BuyItemInfo
	{
		public BuyItemInfo(string itemKey) { }
	}

	public class VaultItem
	{
		internal string clave;
		internal int precio;
		public int GetInt(string propiedad) => propiedad == "PriceUSD" ? precio : 0;
	}

	public class PayVaultHistoryEntry
	{
		public string ProviderPrice;
	}

	public class PayVault
	{
		static readonly List<VaultItem> items = new List<VaultItem>();
		static readonly List<PayVaultHistoryEntry> historia = new List<PayVaultHistoryEntry>();
		/// <summary>A purchase made on the server: a test's own call.</summary>
		public static void Deposit(string itemKey, int priceUSD)
		{
			items.Add(new VaultItem { clave = itemKey, precio = priceUSD });
			historia.Insert(0, new PayVaultHistoryEntry { ProviderPrice = priceUSD.ToString() });
		}
		internal static void vaciar() { items.Clear(); historia.Clear(); }
		public void ReadHistory(uint page, uint pageSize, Callback<PayVaultHistoryEntry[]> callback) => callback(historia.Skip((int)(page * pageSize)).Take((int)pageSize).ToArray());
		public void Refresh(Callback callback) => callback();
		public VaultItem First(string itemKey) => items.FirstOrDefault(i => i.clave == itemKey);
		public void Consume(VaultItem[] consumidos, Callback callback)
		{
			items.RemoveAll(consumidos.Contains);
			callback();
		}
	}
}
