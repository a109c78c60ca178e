/*
 * Helpers that grant fixed XP amounts (500, 3000 or 10000) through the game server with PxHUD's
 * OnAddXP as callback, then refresh the HUD, return to the menu and rerun SetAiviteScene's lock
 * check.
 */
using UnityEngine;

public class LvLock : MonoBehaviour {
    void Start () {
	}


    public void testUpLevel10() {
        ZallaDexLogin.GameServer.addXP(500, PxHUD.instance.OnAddXP);
        PxHUD.instance.updateHUD();
        PxHUD.instance.ReturnToMenu();
        SetAiviteScene.instance.checkLock();
    }

    public void testUpLevel20() {
        ZallaDexLogin.GameServer.addXP(3000, PxHUD.instance.OnAddXP);
        PxHUD.instance.updateHUD();
        PxHUD.instance.ReturnToMenu();
        SetAiviteScene.instance.checkLock();
    }

    public void testUpLevel30() {
        ZallaDexLogin.GameServer.addXP(10000, PxHUD.instance.OnAddXP);
        PxHUD.instance.updateHUD();
        PxHUD.instance.ReturnToMenu();
        SetAiviteScene.instance.checkLock();
    }
}
