/*
 * Shows the price of one store item, starts its purchase on confirmBuy, and credits gems when a
 * purchase result arrives. OnTransactionCompleted is static and maps the reported product amount
 * to a fixed gem grant. Any amount outside its list grants nothing and posts no notice.
 */
using ZalladexIAP;
using UnityEngine;
using TextLocalization;

public class BuyGemTab : MonoBehaviour
{
		public static BuyGemTab instance;

		public UILabel priceLabel;
		public string sku;

		void Awake()
		{
				instance = this;
				string retStr = IapController.instance.getPriceString(sku);
				if(retStr.Length > 1){
						priceLabel.text = retStr;
				}
		}

		public static void OnTransactionCompleted (string error, string message)
		{
				if (error == null) {
						
						bool refresh = false;
						// A dotted message keeps only its third part, e.g. "x.y.60" becomes "60",
						// which then grants 600 gems; a message with fewer than three parts is
						// compared as it stands.
						var splitMsg = message.Split(new char[] { '.' });
						if (splitMsg.Length > 2) {
								message = splitMsg[2];
						}

						if (message == "10"  ) {
								refresh = true;
								PxSave.earnCurrency (InGameCurrency.gem, 100);
								Debug.Log ("PxSave.earnCurrency(InGameCurrency.gem, 10);");
						} else if (message == "60") {
								refresh = true;
								PxSave.earnCurrency (InGameCurrency.gem, 600);
						} else if (message == "120" ) {
								refresh = true;
								PxSave.earnCurrency (InGameCurrency.gem, 1200);
						} else if (message == "300") {
								refresh = true;
								PxSave.earnCurrency (InGameCurrency.gem, 33*100);
						} else if (message == "600") {
								refresh = true;
								PxSave.earnCurrency (InGameCurrency.gem, 72*100);
						} else if (message == "850") {
								refresh = true;
								PxSave.earnCurrency (InGameCurrency.gem, 12750);
						}

						if(refresh)
								TextEffect.Notice ("Gem Purchased");
				}
		}

		public void confirmBuy(){
				TextEffect.Notice ("Preparing to Purchase");
				IapController.instance.buy (sku);

		}




}
