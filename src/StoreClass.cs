/*
 * Registers a fixed set of in-app products with Unity Purchasing, checks purchase receipts and
 * hands product ids to a game callback. Start builds the catalogue, creates the receipt validator
 * and starts initialization. The store then calls OnInitialized, which keeps the controller that
 * DoIapPurchase needs. DoIapPurchase records the requested id in pItem before starting a purchase,
 * and ProcessPurchase later passes that id, plus the id of any Google Play receipt in the
 * Purchased state, to GetProduct. Status and failures are logged and shown in a message window.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using System;
public class StoreClass:MonoBehaviour,IStoreListener
{
	/// <summary>
	/// Static reference set in Start to the instance whose Start ran last; it is null until then.
	/// </summary>
	public static StoreClass storeClass = null;
	/// <summary>
	/// Receives the product ids to grant; Start subscribes GameContext's GetDia to it.
	/// </summary>
	public Action<string> GetProduct;
	/// <summary>
	/// 去除ad1。
	/// </summary>
	public const string removeads = "removeads";
	public const string gift1 = "gift1";
	public const string gift2 = "gift2";
	public const string gift3 = "gift3";
	//DIAMONDS
	public const string diamonds30 = "30.diamonds";
	public const string diamonds65 = "65.diamonds";
	public const string diamonds100 = "100.diamonds";
	public const string diamonds165 = "165.diamonds";
	public const string diamonds255 = "255.diamonds";
	public const string diamonds520 = "520.diamonds";
	public const string diamonds888 = "888.diamonds";
	public const string diamonds1800 = "1800.diamonds";
	/// <summary>
	/// Built in Start from the tangle data and the bundle identifier; ProcessPurchase uses it to
	/// check receipts.
	/// </summary>
	private CrossPlatformValidator validator;
	//item
	string pItem = string.Empty;
	private void Start(){
		storeClass = this;
		var module = StandardPurchasingModule.Instance ();

		ConfigurationBuilder builder = ConfigurationBuilder.Instance(module);

		// Every product is added as Consumable, with one id shared across both stores.
		builder.AddProduct(removeads, ProductType.Consumable, new IDs
			{
				{ removeads, AppleAppStore.Name },
				{ removeads, GooglePlay.Name }
			});
		builder.AddProduct(gift1, ProductType.Consumable, new IDs
			{
				{ gift1, AppleAppStore.Name },
				{ gift1, GooglePlay.Name }
			});
		builder.AddProduct(gift2, ProductType.Consumable, new IDs
			{
				{ gift2, AppleAppStore.Name },
				{ gift2, GooglePlay.Name }
			});
		builder.AddProduct(gift3, ProductType.Consumable, new IDs
			{
				{ gift3, AppleAppStore.Name },
				{ gift3, GooglePlay.Name }
			});
		builder.AddProduct(diamonds30, ProductType.Consumable, new IDs
			{
				{ diamonds30, AppleAppStore.Name },
				{ diamonds30, GooglePlay.Name }
			});
		builder.AddProduct(diamonds65, ProductType.Consumable, new IDs
			{
				{ diamonds65, AppleAppStore.Name },
				{ diamonds65, GooglePlay.Name }
			});
		builder.AddProduct(diamonds100, ProductType.Consumable, new IDs
			{
				{ diamonds100, AppleAppStore.Name },
				{ diamonds100, GooglePlay.Name }
			});
		builder.AddProduct(diamonds165, ProductType.Consumable, new IDs
			{
				{ diamonds165, AppleAppStore.Name },
				{ diamonds165, GooglePlay.Name }
			});
		builder.AddProduct(diamonds255, ProductType.Consumable, new IDs
			{
				{ diamonds255, AppleAppStore.Name },
				{ diamonds255, GooglePlay.Name }
			});
		builder.AddProduct(diamonds520, ProductType.Consumable, new IDs
			{
				{ diamonds520, AppleAppStore.Name },
				{ diamonds520, GooglePlay.Name }
			});
		builder.AddProduct(diamonds888, ProductType.Consumable, new IDs
			{
				{ diamonds888, AppleAppStore.Name },
				{ diamonds888, GooglePlay.Name }
			});
		builder.AddProduct(diamonds1800, ProductType.Consumable, new IDs
			{
				{ diamonds1800, AppleAppStore.Name },
				{ diamonds1800, GooglePlay.Name }
			});

		validator = new CrossPlatformValidator(GooglePlayTangle.Data(), 
			AppleTangle.Data(),Application.bundleIdentifier);
		// Initialization is asynchronous; the outcome arrives later in OnInitialized or
		// OnInitializeFailed.
		UnityPurchasing.Initialize (this, builder);
		// GameContext.gameContext must already be set when Start runs, or building this delegate
		// throws.
		GetProduct += GameContext.gameContext.GetDia;
	}
	private IStoreController m_Controller;
	public void OnInitialized(IStoreController controller,IExtensionProvider extensions)
	{
		MessageWindow.Instance.ShowMessage("OnInitialized");
		// DoIapPurchase checks this stored controller; before it is set, a purchase request only
		// reports that it is null.
		m_Controller = controller;
		var apple = extensions.GetExtension<IAppleExtensions>();
		// On non-Apple platforms this will have no effect; OnDeferred will never be called.
		apple.RegisterPurchaseDeferredListener(OnDeferred);
	}
	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("Billing failed to initialize!");
		// Reasons other than these three cases get only the log line above.
		switch (error)
		{
		case InitializationFailureReason.AppNotKnown:
			Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
			MessageWindow.Instance.ShowMessage("Is your App correctly uploaded on the relevant publisher console?");
			break;
		case InitializationFailureReason.PurchasingUnavailable:
			Debug.Log("Billing disabled!");
			MessageWindow.Instance.ShowMessage("Billing disabled!");
			break;
		case InitializationFailureReason.NoProductsAvailable:
			Debug.Log("No products available for purchase!");
			MessageWindow.Instance.ShowMessage("No products available for purchase!");
			break;
		}
	}
	public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
	{
		Debug.Log("purchase failed of reason : " + p);
		MessageWindow.Instance.ShowMessage("purchase failed of reason : " + p);

	}
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		try {
			// GetProduct gets pItem before the receipt is validated, so this call happens even
			// when validation then throws.
			GetProduct(pItem);
			// Validate throws IAPSecurityException for a receipt it rejects, which the catch below
			// handles.
			IPurchaseReceipt[] result = validator.Validate (e.purchasedProduct.receipt);
			// For informational purposes, we list the receipt(s)
			Debug.Log ("Receipt is valid. Contents:");
			MessageWindow.Instance.ShowMessage ("Receipt is valid. Contents:");
			foreach (IPurchaseReceipt productReceipt in result) {
				Debug.Log (productReceipt.productID);
				MessageWindow.Instance.ShowMessage ("productReceipt.productID:" + productReceipt.productID);
				Debug.Log (productReceipt.purchaseDate);
				Debug.Log (productReceipt.transactionID);

				
				// The casts choose which store-specific fields are logged for each receipt.
				AppleInAppPurchaseReceipt apple = productReceipt as AppleInAppPurchaseReceipt;
				if (apple != null) {

					Debug.Log (apple.originalTransactionIdentifier);
					Debug.Log (apple.subscriptionExpirationDate);
					Debug.Log (apple.cancellationDate);
					Debug.Log (apple.quantity);
				}

				
				GooglePlayReceipt google = productReceipt as GooglePlayReceipt;
				if (null != google) {
					Debug.Log (google.purchaseState);
					Debug.Log (google.purchaseToken);
					// Only Google receipts in the Purchased state pass their own id to GetProduct.
					// For example, a Google purchase of "30.diamonds" made through DoIapPurchase
					// sends pItem first and then "30.diamonds".
					if (google.purchaseState == GooglePurchaseState.Purchased) {
						GetProduct (productReceipt.productID);
					}
				}
			}
		} catch (IAPSecurityException) {
			MessageWindow.Instance.ShowMessage ("Invalid receipt, not unlocking content");
			Debug.Log ("Invalid receipt, not unlocking content");
			// Both paths return Complete, so the store treats the purchase as finished either way.
			return PurchaseProcessingResult.Complete;
		}
		return PurchaseProcessingResult.Complete;
	}
	//苹果手机，父母认证
	private void OnDeferred(Product item)
	{
		// Reached only through the Apple extension listener registered in OnInitialized.
		Debug.Log("Purchase deferred: " + item.definition.id);
		MessageWindow.Instance.ShowMessage("Purchase deferred: " + item.definition.id);
	}
	public void DoIapPurchase(string pId)
	{
		Debug.Log(pId);
		// Stored before any check, so even an id that turns out to be unavailable replaces the
		// previous pItem.
		pItem = pId;
		//从pId里查询对应商品，添加pId又通过IStoreListener里的ProcessPurchase来处理返回值
		if (m_Controller!=null) {
			// An id not added in Start is looked up here and handled by the null check below.
			Product product= m_Controller.products.WithID(pId);
			if(product!=null && product.availableToPurchase)
			{
				m_Controller.InitiatePurchase(product);
			}
			else
			{
				Debug.Log("no available product");	
				MessageWindow.Instance.ShowMessage("no available product");
			}
		}
		else
		{
			Debug.Log("m_Controller is null");
			MessageWindow.Instance.ShowMessage("m_Controller is null");
		}
	}
}
