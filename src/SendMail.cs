/*
 * Backs a send-mail form. OnEnable fills the receiver from the static sendID and clears the other
 * fields, and OnDisable clears sendID; FixID and FixCoin normalise the inputs. Send checks a
 * resend cooldown, field lengths, affordability and the receiver, then sends at once with no coins
 * attached or after confirmation otherwise. OnMailSent charges the coins, shows the mail ID, hides
 * the form and starts a 120-second cooldown.
 */
using UnityEngine;
using System.Collections.Generic;

public class SendMail : MBehaviour
{
	public UIInput receiverID;
	public UIInput subject;
	public UIInput message;
	public UIInput coin;

	public static int sendID = 0;

	private float timer;
	
	private int receiver;
	private int coinSent;
	private Dictionary<char, char> numDict;

	/// <summary>
	/// Coins sent plus a 5% fee rounded up: 100 costs 105, 30 costs 32, and 1 costs 2.
	/// </summary>
	private int coinCost { get { return coinSent + (int)Mathf.Ceil (coinSent * 0.05f); } }

	/// <summary>
	/// Maps ASCII and fullwidth digits to ASCII digits; FixID drops any character not found here.
	/// </summary>
	public SendMail()
	{
		numDict = new Dictionary<char, char> ();
		numDict.Add ('0', '0');
		numDict.Add ('1', '1');
		numDict.Add ('2', '2');
		numDict.Add ('3', '3');
		numDict.Add ('4', '4');
		numDict.Add ('5', '5');
		numDict.Add ('6', '6');
		numDict.Add ('7', '7');
		numDict.Add ('8', '8');
		numDict.Add ('9', '9');
		numDict.Add ('０', '0');
		numDict.Add ('１', '1');
		numDict.Add ('２', '2');
		numDict.Add ('３', '3');
		numDict.Add ('４', '4');
		numDict.Add ('５', '5');
		numDict.Add ('６', '6');
		numDict.Add ('７', '7');
		numDict.Add ('８', '8');
		numDict.Add ('９', '9');
	}

	void OnEnable()
	{
		if (sendID >= 100000000) {
			string number = sendID.ToString();
			// 123456789 shows as 123.456.789.
			receiverID.value = number.Substring(0, 3) + '.' + number.Substring(3, 3) + '.' + number.Substring(6, 3);
		}
		else {
			receiverID.value = string.Empty;
		}
		subject.value = string.Empty;
		message.value = string.Empty;
		coin.value = string.Empty;
	}

	void OnDisable()
	{
		sendID = 0;
	}

	public void FixID()
	{
		string fixed_id = string.Empty;

		// Dots are appended after 3 and 6 digits, and input stops at 11 characters. 1234567890
		// gives 123.456.789, 12345 gives 123.45, and 123 becomes 123. before the trailing dot is
		// cut.
		for (int i = 0; i < receiverID.value.Length; i++) {
			if (numDict.ContainsKey (receiverID.value [i])) {
				fixed_id += numDict [receiverID.value [i]];
			}

			if( fixed_id.Length == 3 )
			{
				fixed_id += '.';
			}
			
			if( fixed_id.Length == 7 )
			{
				fixed_id += '.'; 
			}

			if( fixed_id.Length >= 11)
			{
				break;
			}
		}
		if (fixed_id.Length > 0 && fixed_id [fixed_id.Length - 1] == '.') {
			fixed_id = fixed_id.Substring (0, fixed_id.Length - 1);
		}
		receiverID.value = fixed_id;
	}

	public void FixCoin()
	{
		int num = 0;
		if (coin.value.Length < 1) return;
		int.TryParse (coin.value, out num);
		// Unparsable text leaves num at 0 and the field as typed; -50 becomes 50 and 007 becomes
		// 7.
		if ( num == 0) return;
		if ( num < 0 ) num = -num;
		coin.value = num.ToString ();
	}

	public void Send()
	{
		if (Time.unscaledTime < timer) {
			TextEffect.Notice (TextLocalization.Language.text ("waitResend"));
			return;
		}

		// Only the full 11-character form that FixID produces is accepted.
		if (receiverID.value.Length != 11) return;
		if (subject.value.Length == 0) return;
		if (message.value.Length == 0) return;

		coinSent = 0;
		if (coin.value.Length > 0) int.TryParse (coin.value, out coinSent);
		if (coinSent < 0)
			coinSent = -coinSent;
		if ( !PxSave.canAfford( new ItemCost(InGameCurrency.coin, coinCost) ) ) {
			TextEffect.Notice( TextLocalization.Language.text("cannotAfford") );
			return;
		}
		receiver = 0;
		int.TryParse (receiverID.value.Replace (".", string.Empty), out receiver);
		if (receiver < 100000000) return;

		if (coinSent == 0) {
			Loading.Show ();
			ZallaDexLogin.GameServer.sendMail( receiver, subject.value, message.value, coinSent, OnMailSent);
		}
		else {
			// Coins are not charged here; OnMailSent pays coinCost only after the server reports
			// success.
			ConfirmationWindow.Create( TextLocalization.Language.text("confirmSendCoin"),
			                          new ItemCost(InGameCurrency.coin, coinCost), OnConfirmSending );
		}
	}

	private void OnConfirmSending( bool confirm )
	{
		if (confirm) {
			Loading.Show ();
			ZallaDexLogin.GameServer.sendMail (receiver, subject.value, message.value, coinSent, OnMailSent);
		}
	}

	private void OnMailSent(string error, string message)
	{
		Loading.Hide ();
		// Inside this method, message is the reply string, not the input field; its text before
		// the first '|' is shown as the ID.
		if (error != null) {
			TextEffect.Notice( TextLocalization.Language.text("mailFailed") );
		}
		else {
			if( coinSent > 0 )
			{
				PxSave.pay( new ItemCost(InGameCurrency.coin, coinCost) );
			}
			string number = message.Split('|')[0];
			TextEffect.Notice(TextLocalization.Language.text("mailSent") + "ID " + number);
			SetActive(false);
			timer = Time.unscaledTime + 120;
		}
	}
}
