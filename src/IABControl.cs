/*
 * Sells four blood packs through the GoogleIAB plugin and credits them through DataControl. Awake
 * stores the instance and registers the purchase callback, Start queries the store for the four
 * SKUs, and Purchase opens the popup before starting the store flow that the callback later ends.
 */
using UnityEngine;

public class IABControl : MonoBehaviour {
	public static bool prepared;
	public static IABControl i = null;

	void Awake(){
		i = this;
		
		var LICENSE_KEY = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

		GoogleIAB.init(LICENSE_KEY);
		// the store's answer: paid -> blood, either way the purchase popup closes
		GoogleIAB.onPurchase = delegate(string sku, bool paid){ if(paid) AddBlood(sku); MenuControl.i.popupPanel.SetActive(false); };
	}

	void Start(){
		string[] skus = new string[] { "blood5", "blood50","blood150","blood500"};
		GoogleIAB.queryInventory(skus);
	}

	/// <summary>
	/// Values other than 1 to 4 show the popup but start no purchase.
	/// </summary>
	public void Purchase(int n){
		MenuControl.i.popupPanel.SetActive(true);
		switch(n){
		   case 1: GoogleIAB.purchaseProduct("blood5"); break;
		   case 2: GoogleIAB.purchaseProduct("blood50"); break;
		   case 3: GoogleIAB.purchaseProduct("blood150"); break;
		   case 4: GoogleIAB.purchaseProduct("blood500"); break;
		}
	}

	public void AddBlood(string productID){
		if(productID == "blood5") DataControl.i.Purchased(1);
		if(productID == "blood50") DataControl.i.Purchased(2);
		if(productID == "blood150") DataControl.i.Purchased(3);
		if(productID == "blood500") DataControl.i.Purchased(4);
	}
}
