// Stand-in for Unibill (in-app billing): it answers unpaid. initiatePurchase raises onPurchaseFailed
// and GetPurchaseCount is 0; only a test's own call to CompletePurchase (below) may make a
// purchase succeed.
using System;
using System.Collections.Generic;

namespace Unibill {
	public enum UnibillState { SUCCESS }

	public class PurchasableItem {
		public string Id { get; private set; }
		public string name { get { return Id; } }
		public PurchasableItem(string id) { Id = id; }
	}

	public class PurchaseEvent {
		public PurchasableItem PurchasedItem { get; private set; }
		public string Receipt { get; private set; }
		public PurchaseEvent(PurchasableItem item, string receipt) { PurchasedItem = item; Receipt = receipt; }
	}
}

namespace Unibill.Impl {
	public enum BillingPlatform { GooglePlay, AmazonAppstore }
}

public static class Unibiller {
	static readonly Dictionary<string, int> purchaseCounts = new Dictionary<string, int>();
	public static event Action<Unibill.UnibillState> onBillerReady;
	public static event Action<bool> onTransactionsRestored;
	public static event Action<Unibill.PurchasableItem> onPurchaseCancelled, onPurchaseFailed, onPurchaseDeferred;
	public static event Action<Unibill.PurchaseEvent> onPurchaseCompleteEvent;

	/// <summary>
	/// The config is ignored and onBillerReady fires during this call, always with SUCCESS; Unibill
	/// itself can report failure states.
	/// </summary>
	public static void Initialise(object passedConfig) { onBillerReady?.Invoke(Unibill.UnibillState.SUCCESS); }
	public static void initiatePurchase(string purchasableId, string developerPayload) {
		onPurchaseFailed?.Invoke(new Unibill.PurchasableItem(purchasableId));
	}
	public static int GetPurchaseCount(Unibill.PurchasableItem item) { return purchaseCounts.TryGetValue(item.Id, out int n) ? n : 0; }

	// for tests only: the store reports the purchase complete
	public static void CompletePurchase(string purchasableId, string receipt) {
		purchaseCounts[purchasableId] = GetPurchaseCount(new Unibill.PurchasableItem(purchasableId)) + 1;
		onPurchaseCompleteEvent?.Invoke(new Unibill.PurchaseEvent(new Unibill.PurchasableItem(purchasableId), receipt));
	}
}
