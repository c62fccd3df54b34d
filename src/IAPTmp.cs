using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The store screen: starts the store once and shows one loaded product on each purchase button,
/// in order.
/// </summary>
public class IAPTmp : MonoBehaviour {

	public static IAPTmp instance;
	public PurchaseButton[] purchaseButtons;
	// The list last loaded, shown again on a later visit, when the store is already set up.
	static List<PRODUCT> loadedProducts;

	void Awake () {
		instance = this;
	}

	void Start () {
		if (!IAPManager.isInited) {
			IAPManager.init();
		} else if (loadedProducts != null) {
			AllProductsLoaded(loadedProducts);
		}
	}

	public void AllProductsLoaded (List<PRODUCT> products) {
		loadedProducts = products;
		for (int i = 0; i < purchaseButtons.Length && i < products.Count; i++) {
			purchaseButtons[i].Init(products[i]);
		}
	}
}
