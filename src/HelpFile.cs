/*
 * Drives a help screen layered over the betting view. Clicking one of three help entries slides
 * the caption panel to x = 640, shows a back button, disables every collected bet collider so bet
 * controls stop receiving clicks, and shows one content area. Inside the betting-help area, three
 * tabs each show their own text and highlight and hide the other two. The "comeback" button and
 * the back buttons undo the slide, hide the primary back button and re-enable the bet colliders.
 * Awake wires every click through UIEventListener, and dispatch depends on the clicked
 * GameObject's name.
 */
using UnityEngine;

public class HelpFile : MonoBehaviour {
    /// <summary>
    /// Set in Awake to the latest awakened HelpFile; a second instance would overwrite it.
    /// </summary>
    public static HelpFile instance;
    public GameObject titlee_CaptionBG;

    public GameObject title_BG;
    public GameObject title_horseInfoButton;
    public GameObject Title_HorseInfo_Text_BBG;
    public GameObject title_horseInfo;

    public GameObject title_BetTextButton;
    public GameObject Title_Bet_text_BBG;
    public GameObject title_BG_text;

    public GameObject title_LotteryButton;
    public GameObject Title_Lottery_text_BBG;
    public GameObject title_BG_lottery;

    public GameObject helpfile01_help;
    public GameObject helpfile02_message;
    public GameObject horse_panel;
    public GameObject helpfile03_win;
    public GameObject win_panel;

    public GameObject comeback;
    public GameObject _gobackPosition;
    public GameObject _gobackPosition2;

    public GameObject _allBetCollider;
    /// <summary>
    /// Filled in Awake from the children of _allBetCollider; closeCollider toggles exactly these.
    /// </summary>
    public Collider[] betCollider;

    private void Awake() {
        instance = this;
        UIEventListener.Get(helpfile01_help).onClick = ButtonClick;
        UIEventListener.Get(helpfile02_message).onClick = ButtonClick;
        UIEventListener.Get(helpfile03_win).onClick = ButtonClick;
        UIEventListener.Get(comeback).onClick = ButtonClick;
        UIEventListener.Get(title_horseInfoButton).onClick = ButtonClick;
        UIEventListener.Get(title_BetTextButton).onClick = ButtonClick;
        UIEventListener.Get(title_LotteryButton).onClick = ButtonClick;
        // Both back buttons share one handler, which checks the object name before acting.
        UIEventListener.Get(_gobackPosition).onClick = gobackPosition;
        UIEventListener.Get(_gobackPosition2).onClick = gobackPosition;
        _gobackPosition.SetActive(false);
        // Must run before closeCollider, which would otherwise index a null array;
        // GetComponentsInChildren without includeInactive skips colliders on inactive children, so
        // those are never toggled.
        betCollider = _allBetCollider.GetComponentsInChildren<Collider>();
        closeCollider(true);
    }

    /// <summary>
    /// true enables every collected collider and false disables them; only the array captured in
    /// Awake is touched, so colliders added later are not affected.
    /// </summary>
    public void closeCollider(bool allOpen) {
        for (int i = 0; i < betCollider.Length; i++) {
            betCollider[i].enabled = allOpen;
        }
    }

    void ButtonClick(GameObject button) {
        // Cases match scene object names, not field names (the tabs use names such as
        // "Title_HorseInfo_Text"), so renaming a GameObject sends its click to default, which does
        // nothing.
        switch (button.name) {
            case "helpfile01_help":
                // Moving the caption panel 640 units along x brings the help page into view; the
                // return paths set it back to 0.
                titlee_CaptionBG.transform.localPosition = new Vector3(640, 0, 0);
                _gobackPosition.SetActive(true);
                closeCollider(false);
                // The first help entry opens the betting section on its bet-text tab.
                title_BG.SetActive(true);
                title_BG_text.SetActive(true);
                title_horseInfo.SetActive(false);
                title_BG_lottery.SetActive(false);
                horse_panel.SetActive(false);
                win_panel.SetActive(false);
                break;
            case "helpfile02_message":
                titlee_CaptionBG.transform.localPosition = new Vector3(640, 0, 0);
                _gobackPosition.SetActive(true);
                closeCollider(false);
                title_BG.SetActive(false);
                horse_panel.SetActive(true);
                win_panel.SetActive(false);
                break;
            case "helpfile03_win":
                titlee_CaptionBG.transform.localPosition = new Vector3(640, 0, 0);
                _gobackPosition.SetActive(true);
                closeCollider(false);
                title_BG.SetActive(false);
                horse_panel.SetActive(false);
                win_panel.SetActive(true);
                break;
            case "comeback":
                titlee_CaptionBG.transform.localPosition = new Vector3(0, 0, 0);
                _gobackPosition.SetActive(false);
                closeCollider(true);
                break;
            // Tab cases only swap content and highlight objects; panel position and colliders stay
            // as they are.
            case "Title_HorseInfo_Text":
                title_horseInfo.SetActive(true);
                Title_HorseInfo_Text_BBG.SetActive(true);
                title_BG_text.SetActive(false);
                title_BG_lottery.SetActive(false);
                Title_Lottery_text_BBG.SetActive(false);
                Title_Bet_text_BBG.SetActive(false);
                break;
            case "Title_Bet_text":
                title_horseInfo.SetActive(false);
                title_BG_text.SetActive(true);
                Title_Bet_text_BBG.SetActive(true);
                title_BG_lottery.SetActive(false);
                Title_HorseInfo_Text_BBG.SetActive(false);
                Title_Lottery_text_BBG.SetActive(false);
                break;
            case "Title_Lottery_text":
                title_horseInfo.SetActive(false);
                Title_Lottery_text_BBG.SetActive(true);
                title_BG_text.SetActive(false);
                Title_HorseInfo_Text_BBG.SetActive(false);
                title_BG_lottery.SetActive(true);
                Title_Bet_text_BBG.SetActive(false);
                break;
            default:
                break;
        }
    }

    void gobackPosition(GameObject button) {
        Debug.Log(button.name);
        // Either back button ("goback_position" or "goback_position2") restores the view and
        // re-enables betting.
        if (button.name == "goback_position" || button.name == "goback_position2") {
            // Same reset as the "comeback" case.
            titlee_CaptionBG.transform.localPosition = new Vector3(0, 0, 0);
            _gobackPosition.SetActive(false);
            closeCollider(true);
        }
    }

    private void Start() {
    }

    private void Update() {
    }
}
