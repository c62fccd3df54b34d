using UnityEngine;

/// <summary>
/// One store product as IAPManager hands it to the purchase buttons.
/// </summary>
[System.Serializable]
public class PRODUCT {
	public string id;
	public string title;
	public string description;
	public string price;
}
