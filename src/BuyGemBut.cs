/*
 * Shows a store price for sku and starts an in-app purchase of it when the button is released.
 * Pressing greys this button and whitens the last one released, which is tracked in a static field
 * shared by all instances.
 */
using ZalladexIAP;
using UnityEngine;
using DarkTonic.MasterAudio;

public class BuyGemBut:MonoBehaviour
{	
		public string sku;
		public UILabel _get_sku;
		[HideInInspector]
		public UISprite mySprite;
		private static BuyGemBut lastButt;

		public string priceString = string.Empty;

		void Start ()
		{	
			_get_sku.text = IapController.instance.getPriceString(sku);
				Debug.Log("getPriceString("+sku+")"+IapController.instance.getPriceString(sku));
				mySprite = GetComponent<UISprite> ();
				var retStr = IapController.instance.getPriceString(sku);
				// priceString keeps its empty default unless the store returns more than one
				// character.
				if(retStr.Length > 1){
					priceString = retStr;
				}
				
		}
	
		void OnPress (bool pressed)
		{
		
				if (pressed) {
						if (lastButt != null) {
								lastButt.mySprite.color = Color.white;
						}
						mySprite.color = Color.gray;
				} else {
						MasterAudio.PlaySoundAndForget ("Click", 1, null, 0, null);
						lastButt = this;
						IapController.instance.buy (sku);
				}
		}
}
