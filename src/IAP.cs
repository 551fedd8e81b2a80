/*
 * Sets up Unity In-App Purchasing for three non-consumable products and applies their effects.
 * Start initializes only while the static controller is still null. The store then calls
 * OnInitialized, which keeps the controller and extensions in static fields and copies each
 * product's localized price, title and description into the static arrays. The Buy methods and
 * RestorePurchases only log until IsInitialized is true. ProcessPurchase sets Var flags and
 * PlayerPrefs keys, and it returns Complete for every product id, whether it recognises the id or
 * not.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;


public class IAP : MonoBehaviour, IStoreListener {
	public static string NoAdsID = "removeads";
	public static string UnlockContentID = "unlockcontent";
	public static string PremiumID = "premiumversion";
	/// <summary>
	/// Indices 0, 1 and 2 hold no-ads, unlock-content and premium in that order. Only OnInitialized
	/// fills them, so they stay null until the store is ready.
	/// </summary>
	public static string[] price = new string[4];
	public static string[] desc = new string[4];
	public static string[] names = new string[4];
	// The Unity Purchasing system.
	private static IStoreController m_StoreController;
	// The store-specific Purchasing subsystems.
	private static IExtensionProvider m_StoreExtensionProvider;

	private void Start() {
		// The controller is static, so a second instance of this component does not initialize the
		// store again.
		if (m_StoreController == null) {
			InitializePurchasing();
		}
	}

	public void InitializePurchasing() {
		if (IsInitialized()) {
			return;
		}

		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(NoAdsID, ProductType.NonConsumable);
		builder.AddProduct(UnlockContentID, ProductType.NonConsumable);
		builder.AddProduct(PremiumID, ProductType.NonConsumable);

		// Initialization is asynchronous: it ends in OnInitialized on success or in
		// OnInitializeFailed on failure, and this component is the listener for both.
		UnityPurchasing.Initialize(this, builder);
	}


	public bool IsInitialized() {
		// Both fields are set together in OnInitialized, so either test alone would mean the same
		// thing.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	public void BuyNoAds() {
		BuyProductID(NoAdsID);
	}

	public void BuyUnlockContent() {
		BuyProductID(UnlockContentID);
	}

	public void BuyPremium() {
		BuyProductID(PremiumID);
	}

	private void BuyProductID(string productId) {
		if (IsInitialized()) {
			Product product = m_StoreController.products.WithID(productId);
			// WithID gives null for an unknown id, and a product can be known but not currently
			// offered. Both cases are only logged.
			if (product != null && product.availableToPurchase) {
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
				m_StoreController.InitiatePurchase(product);
			} else {
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		} else {
			Debug.Log("BuyProductID FAIL. Not initialized.");
		}
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
		Debug.Log("OnInitialized: PASS");
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;

		Debug.Log("init price");
		var noAds = m_StoreController.products.WithID(NoAdsID);
		var unlockContent = m_StoreController.products.WithID(UnlockContentID);
		var premiumVersion = m_StoreController.products.WithID(PremiumID);

		price[0] = noAds.metadata.localizedPriceString;
		price[1] = unlockContent.metadata.localizedPriceString;
		price[2] = premiumVersion.metadata.localizedPriceString;
		// Cuts the title from its last opening parenthesis onward: "Remove ads (Game)" becomes
		// "Remove ads " with the trailing space kept. A title with no parenthesis is used as is.
		if (noAds.metadata.localizedTitle.LastIndexOf("(") >= 0) {
			names[0] = noAds.metadata.localizedTitle.Remove(noAds.metadata.localizedTitle.LastIndexOf("("));
		} else {
			names[0] = noAds.metadata.localizedTitle;
		}
		if (unlockContent.metadata.localizedTitle.LastIndexOf("(") >= 0) {
			names[1] = unlockContent.metadata.localizedTitle.Remove(unlockContent.metadata.localizedTitle.LastIndexOf("("));
		} else {
			names[1] = unlockContent.metadata.localizedTitle;
		}
		if (premiumVersion.metadata.localizedTitle.LastIndexOf("(") >= 0) {
			names[2] = premiumVersion.metadata.localizedTitle.Remove(premiumVersion.metadata.localizedTitle.LastIndexOf("("));
		} else {
			names[2] = premiumVersion.metadata.localizedTitle;
		}
		desc[0] = noAds.metadata.localizedDescription;
		desc[1] = unlockContent.metadata.localizedDescription;
		desc[2] = premiumVersion.metadata.localizedDescription;


	}

	public void OnInitializeFailed(InitializationFailureReason error) {
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}

	public void RestorePurchases() {
		if (!IsInitialized()) {
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}
		// Transaction restore is requested only on iOS and macOS players; other platforms just
		// log.
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
				Application.platform == RuntimePlatform.OSXPlayer) {
			Debug.Log("RestorePurchases started ...");
			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			apple.RestoreTransactions((result) => {
				Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
			});
		} else {
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
		}
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
		if (string.Equals(args.purchasedProduct.definition.id, NoAdsID, StringComparison.Ordinal)) {
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			Var.StoreNoAds = 1;
			// Buying either no-ads or premium destroys the banner and saves StoreNoAds as 1, so
			// the flag persists across launches.
			ADS.bannerView.Destroy();
			PlayerPrefs.SetInt("StoreNoAds", 1);
			if (FindObjectOfType<ButtonNoAds>() != null) {
				Destroy(FindObjectOfType<ButtonNoAds>().gameObject);
			}
		} else if (string.Equals(args.purchasedProduct.definition.id, UnlockContentID, StringComparison.Ordinal)) {
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			Var.StoreUnlockContent = 1;
			PlayerPrefs.SetInt("StoreUnlockContent", 1);
			Var.UnlockContent();
		} else if (string.Equals(args.purchasedProduct.definition.id, PremiumID, StringComparison.Ordinal)) {
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			Var.StoreNoAds = 1;
			Var.StoreUnlockContent = 1;
			ADS.bannerView.Destroy();
			PlayerPrefs.SetInt("StoreNoAds", 1);
			PlayerPrefs.SetInt("StoreUnlockContent", 1);
			Var.UnlockContent();
		} else {
			Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}
		// Complete tells the store that this transaction needs no further ProcessPurchase calls.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) {
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}
}
