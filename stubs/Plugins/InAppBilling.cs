// Stand-in for Google Play billing through the Android plugin (not the plugin's code): the store is
// not rebuilt. Every purchase is answered unpaid; only a test's own call (MarkPaid) makes a SKU paid.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Answers on the next frame, as the store's callbacks arrive after the call that asked.
/// </summary>
public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager> {

	public static Action<BillingResult> ActionBillingSetupFinished;
	public static Action<BillingResult> ActionRetrieveProducsFinished;
	public static Action<BillingResult> ActionProductPurchased;
	public static Action<BillingResult> ActionProductConsumed;

	private readonly List<string> products = new List<string>();
	private readonly HashSet<string> paid = new HashSet<string>();
	private readonly AndroidInventory inventory = new AndroidInventory();
	private readonly List<Action> answers = new List<Action>();

	public AndroidInventory Inventory {
		get {
			return inventory;
		}
	}

	public void AddProduct(string SKU) {
		if(!products.Contains(SKU)) {
			products.Add(SKU);
		}
	}

	public void LoadStore() {
		BillingResult result = new BillingResult(true, null);
		answers.Add(() => Answer(ActionBillingSetupFinished, result));
	}

	/// <summary>
	/// The stand-in knows no titles or prices: each added SKU is listed under its own name.
	/// </summary>
	public void RetrieveProducDetails() {
		inventory.Products.Clear();
		foreach(string sku in products) {
			GoogleProductTemplate product = new GoogleProductTemplate();
			product.SKU = sku;
			product.Title = sku;
			product.Description = string.Empty;
			product.LocalizedPrice = string.Empty;
			product.OriginalJson = "{\"productId\":\"" + sku + "\"}";
			inventory.Products.Add(product);
		}
		BillingResult result = new BillingResult(true, null);
		answers.Add(() => Answer(ActionRetrieveProducsFinished, result));
	}

	public void Purchase(string SKU) {
		bool isPaid = paid.Contains(SKU);
		if(isPaid) {
			inventory.purchased.Add(SKU);
		}
		BillingResult result = new BillingResult(isPaid, new GooglePurchaseTemplate(SKU));
		answers.Add(() => Answer(ActionProductPurchased, result));
	}

	/// <summary>
	/// Only a paid SKU can be consumed; consuming clears it.
	/// </summary>
	public void Consume(string SKU) {
		bool isPaid = paid.Remove(SKU);
		inventory.purchased.Remove(SKU);
		BillingResult result = new BillingResult(isPaid, new GooglePurchaseTemplate(SKU));
		answers.Add(() => Answer(ActionProductConsumed, result));
	}

	internal void MarkPaid(string SKU) {
		paid.Add(SKU);
	}

	void Update() {
		List<Action> due = new List<Action>(answers);
		answers.Clear();
		foreach(Action answer in due) {
			answer();
		}
	}

	private static void Answer(Action<BillingResult> action, BillingResult result) {
		if(action != null) {
			action(result);
		}
	}
}

public class AndroidInventory {

	private readonly List<GoogleProductTemplate> products = new List<GoogleProductTemplate>();
	internal readonly HashSet<string> purchased = new HashSet<string>();

	public List<GoogleProductTemplate> Products {
		get {
			return products;
		}
	}

	public bool IsProductPurchased(string SKU) {
		return purchased.Contains(SKU);
	}
}

public class BillingResult {

	public BillingResult(bool isSuccess, GooglePurchaseTemplate purchase) {
		this.isSuccess = isSuccess;
		this.purchase = purchase;
	}

	public bool isSuccess { get; private set; }
	public GooglePurchaseTemplate purchase { get; private set; }
}

public class GooglePurchaseTemplate {

	public string SKU;

	public GooglePurchaseTemplate(string SKU) {
		this.SKU = SKU;
	}
}

public class GoogleProductTemplate {

	public string SKU;
	public string Title;
	public string Description;
	public string LocalizedPrice;
	public string OriginalJson;
}

/// <summary>
/// A native dialog on the device; here its title and message go to the log.
/// </summary>
public class AndroidMessage {

	public static AndroidMessage Create(string title, string message) {
		Debug.Log(title + ": " + message);
		return new AndroidMessage();
	}
}
