/*
 * Exchanges gems for coins through the game server when a button is released, then applies the
 * result locally. OnPress greys the pressed button and whitens the previous one. On release it
 * sends gemCost to currencyExchange with OnTransactionCompleted as the callback, which deducts the
 * gems and credits the returned coin amount.
 */
using ZalladexIAP;
using UnityEngine;
using DarkTonic.MasterAudio;
using ZallaDexLogin;
using TextLocalization;

public class BuyCoinBut:MonoBehaviour
{	
		public int gemCost;
		public UILabel gemCosttext;
		[HideInInspector]
		public UISprite
				mySprite;
		/// <summary>
		/// Shared by every BuyCoinBut, so only the last released button is turned back to white on
		/// the next press.
		/// </summary>
		private static BuyCoinBut lastButt;

		public void Start ()
		{
				mySprite = GetComponent<UISprite> ();
				gemCosttext.text = gemCost.ToString ();
		}

		public void OnTransactionCompleted (string error, string message)
		{
				Loading.Hide ();
				if (error == null) {
						
						PxSave.pay (new ItemCost (InGameCurrency.gem, gemCost));
						// The message must parse as an integer coin count, or int.Parse throws
						// before the sound and notice run.
						PxSave.earnCurrency (InGameCurrency.coin, int.Parse (message));
						MasterAudio.PlaySoundAndForget ("Coin", 1, null, 0, null);
						TextEffect.Notice (Language.text ("earn") + "[0000D4]" + message + "[-] " + Language.text ("coin"));
				}
		}

		public void OnPress (bool pressed)
		{
				
				Debug.Log ("Buy Coin Start !!!!!!!!!");

				if (pressed) {
						if (lastButt != null) {
								lastButt.mySprite.color = Color.white;
						}
						mySprite.color = Color.gray;
				} else {
						MasterAudio.PlaySoundAndForget ("Click", 1, null, 0, null);
						lastButt = this;
						ZallaDexLogin.GameServer.currencyExchange ("gem", "coin", gemCost, OnTransactionCompleted);	

						Debug.Log ("Buy Coin Over ~~~~~~~~~~~~~~~~~");
				}
		}
}
