/*
 * Shows one store product on a UI button and starts its purchase when clicked; IAPManager's event
 * handlers process the outcome.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseButton : MonoBehaviour {


public PRODUCT product;
public Text descriptionTxt;

void Awake(){
	GetComponent<Button>().onClick.AddListener( ()=>{OnPurchasePressed();});

}

public void Init(PRODUCT item){
	product = item;
	// The button becomes clickable once a product has been assigned.
	GetComponent<Button>().interactable = true;
	descriptionTxt.text = item.title +
	 "\nPrice : " + item.price +
		"\n" + item.description;
}


public void OnPurchasePressed(){
	SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase(product.id);

}
}
