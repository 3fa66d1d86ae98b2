// Stand-in for the OpenIAB billing plug-in. Billing answers unpaid: every purchase fails, unless
// a test's own call to PayNextPurchase lets the next one succeed.
using System;
using System.Collections.Generic;

namespace OnePF {
	public enum OptionsVerifyMode {
		VERIFY_EVERYTHING = 0,
	}

	public class Options {
		public OptionsVerifyMode verifyMode;
		public Dictionary<string, string> storeKeys;
	}

	public static class OpenIAB_Android {
		public const string STORE_GOOGLE = "com.google.play";
	}

	public class Inventory {
	}

	public class Purchase {
		public string Sku;

		public override string ToString() {
			return "Purchase " + Sku;
		}
	}

	public static class OpenIAB {
		private static bool nextPurchasePaid;

		/// <summary>
		/// Options and store keys are ignored and billing is always reported supported; the real
		/// plug-in first connects to the store and can raise billingNotSupportedEvent instead.
		/// </summary>
		public static void init(Options options) {
			if(OpenIABEventManager.billingSupportedEvent != null) {
				OpenIABEventManager.billingSupportedEvent();
			}
		}

		public static void purchaseProduct(string sku) {
			if(nextPurchasePaid) {
				nextPurchasePaid = false;
				OpenIABEventManager.purchaseSucceededEvent(new Purchase { Sku = sku });
			} else {
				OpenIABEventManager.purchaseFailedEvent(sku + " not paid");
			}
		}

		public static void consumeProduct(Purchase purchase) {
			OpenIABEventManager.consumePurchaseSucceededEvent(purchase);
		}

		/// <summary>
		/// For tests only: the next purchase is paid.
		/// </summary>
		public static void PayNextPurchase() {
			nextPurchasePaid = true;
		}
	}
}

public static class OpenIABEventManager {
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent;
	public static Action<OnePF.Inventory> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
	public static Action<OnePF.Purchase> purchaseSucceededEvent;
	public static Action<string> purchaseFailedEvent;
	public static Action<OnePF.Purchase> consumePurchaseSucceededEvent;
	public static Action<string> consumePurchaseFailedEvent;
}
