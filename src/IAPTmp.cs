using System.Collections.Generic;
using UnityEngine;

public class IAPTmp : MonoBehaviour {

	public static IAPTmp instance;

	public void AllProductsLoaded (List<PRODUCT> products) {
	}
}
