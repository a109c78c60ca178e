using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using ZallaDexLogin;

public class LoginTests : World
{
	static void Boot()
	{
		SceneManager.LoadScene(0);
		Player.Frame(3);
	}

	[Fact]
	public void GuestLoginReachesTheLobbyWithTheServersNumbers()
	{
		Boot();
		Assert.True(PxInit.instance.newAccount.activeSelf);
		PxLogin normal = BootScene.LoginButton(PxLogin.LoginType.Normal);
		normal.transform.parent.gameObject.SetActive(true);
		Click(normal);
		Assert.True(Player.RunUntil(() => PxHUD.instance != null, 100));
		Player.Frame(3);
		PlayerInfo me = GameServer.world.Find(GameServer.playerInfo.pid);
		Assert.Equal("HrPlayer", PxHUD.instance.m_PlayerName.text);
		Assert.Equal(me.stats["coin"].ToString(), PxHUD.instance.m_CoinValue.text);
		Assert.Equal(me.stats["gem"].ToString(), PxHUD.instance.m_StoneValue.text);
		Assert.Equal(me.pid, PxSave.instance.playerID);
		Assert.True(PxInit.instance == null);
		NoErrors();
	}
}
