/*
 * Shows one shared confirmation popup, either with plain text or with shorter text plus a price
 * and currency icon, and passes the player's yes/no answer to a stored callback. Awake must run
 * before Create or Confirm, which both use the static instance.
 */
using UnityEngine;

public class ConfirmationWindow : MonoBehaviour 
{
    public UILabel description;
    public UILabel halfDes;

    public UILabel priceLabel;

    public UISprite gem;

    public UISprite coin;

    public GameObject window;

	private static ConfirmationWindow instance;
	private GenericCallback<bool> cb;

	void Awake()
	{
		instance = this;
	}

    public static void Create(string text, GenericCallback<bool> callback)
    {
        instance.description.text = text;
        instance.halfDes.text = string.Empty;
        instance.priceLabel.text = string.Empty;
        instance.gem.enabled = false;
        instance.coin.enabled = false;
        instance.window.SetActive(true);
        // Overwrites any earlier callback, so only the latest caller hears the answer.
        instance.cb = callback;
    }

    public static void Create(string text, ItemCost cost, GenericCallback<bool> callback)
    {
        instance.description.text = string.Empty;
        instance.halfDes.text = text;
        instance.priceLabel.text = cost.currency == InGameCurrency.gem ? "" + cost.amount : "" + cost.amount;
        instance.gem.enabled = (cost.currency == InGameCurrency.gem);
        instance.coin.enabled = (cost.currency == InGameCurrency.coin);
        instance.window.SetActive(true);
        instance.cb = callback;
    }

	public static void Confirm(bool confirm)
	{
		// The window is hidden before the callback runs, so the callback can open it again with a
		// new Create.
		instance.window.SetActive(false);
		
		if (instance.cb != null)
		{
			instance.cb(confirm);
		}
	}
}
