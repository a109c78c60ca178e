/*
 * Profile screen: on enable it hides the bind buttons for accounts already linked and shows the
 * profile picture held by GameServer. The bind methods run their requests under the Loading
 * overlay.
 */
using UnityEngine;
using ZallaDexLogin;

public class Px_HrProfirl : MonoBehaviour 
{
	public UILabel playerStats;
	public UITexture profilePic;
	public GameObject fbBindButton;
	public GameObject gBindButton;

	void OnEnable()
	{
		if ( GameServer.playerInfo.fbID.Length > 0 )
			fbBindButton.SetActive(false);

		if(GameServer.playerInfo.googleID.Length > 0)
			gBindButton.SetActive(false);

		Texture2D pic = GameServer.ProfilePic;
		if(pic != null)
			profilePic.mainTexture = pic;
	}

	public void bindFB()
	{
		Loading.Show();
		GameServer.bindFB(fbBound);
	}

	private void fbBound(string error, string message)
	{
		
		// On failure the overlay closes here. On success it stays up until CoinAdded finishes the
		// reward request for 100 coin, which is credited locally only if that server call
		// succeeds.
		if ( error != null )
		{
			Loading.Hide();
			return;
		}
		fbBindButton.SetActive(false);
		GameServer.statsQuery(new StatsQuery(StatsAction.earn, "coin", 100), CoinAdded);
	}

	private void CoinAdded(string error, string message)
	{
		Loading.Hide();
		if ( error != null )
		{
			return;
		}
		PxSave.earnCurrency(InGameCurrency.coin,100);
		TextEffect.Notice(TextLocalization.Language.text("getCoin")+100.ToString());
	}

	public void bindG()
	{
		Loading.Show();
		GameServer.bindG(GBound);
	}
	
	private void GBound(string error, string message)
	{
		Loading.Hide();
		if ( error != null )
		{
			return;
		}
		gBindButton.SetActive(false);
	}
}
