// Plain stand-in for the Android billing plug-in (no store behind it): every purchase is answered at once, unpaid unless a test pays it.
using UnityEngine;

public static class GoogleIAB {
	public static System.Action<string, bool> onPurchase;	// hook: the answer (sku, paid)
	public static bool payNext;	// hook: a test pays the next purchase

	static string publicKey;
	static string[] skus;

	public static void init(string key){
		publicKey = key;
	}

	public static void queryInventory(string[] skuList){
		skus = skuList;
	}

	public static void purchaseProduct(string sku){
		bool paid = payNext;
		payNext = false;
		Debug.Log("purchase " + sku + ": " + (paid ? "paid" : "not paid"));
		if(onPurchase != null) onPurchase(sku, paid);
	}
}
