/*
 * Turns taps on NGUI colliders into one selected chip per betting table, and switches between four
 * tables and backgrounds. Awake wires every chip collider to ButtonClick and the four round
 * buttons to the scene methods. ButtonClick raises the tapped chip's two marker objects and sets
 * its flag, then lowers and clears the other nineteen. Each scene method checks the level in
 * PxSave.instance, shows one table, preselects that table's lowest chip and falls back to scene
 * one if the level is too low. Update applies the popup's label text each frame, toggling the
 * backgrounds and the State.instance scene flags.
 */
using UnityEngine;

public class OnClickBetButton : MonoBehaviour
{

    /// <summary>
    /// Static handle set in Awake; if more than one instance exists, the one whose Awake runs last
    /// is kept.
    /// </summary>
    public static OnClickBetButton instance;

    /// <summary>
    /// Public field, so the Inspector value replaces these defaults when the component is
    /// serialized in a scene or prefab.
    /// </summary>
    public int play_money = 10000;
    public int bet_money_5 = 5;
    public int bet_money_10 = 10;
    public int bet_money_50 = 50;
    public int bet_money_100 = 100;
    public int bet_money_500 = 500;


    /// <summary>
    /// Registration happens in Awake, before Start, so clicks are routed once the object is
    /// enabled; every GameObject referenced here must be assigned in the Inspector, or
    /// UIEventListener.Get throws on the null reference.
    /// </summary>
    void Awake()
    {
        instance = this;
        // All twenty chip colliders share one handler, which picks the chip by comparing
        // GameObject names, so assigning onClick here replaces any handler already on these
        // objects.
        UIEventListener.Get(Bet5_Collider).onClick = ButtonClick;
        UIEventListener.Get(Bet10_Collider).onClick = ButtonClick;
        UIEventListener.Get(Bet50_Collider).onClick = ButtonClick;
        UIEventListener.Get(Bet100_Collider).onClick = ButtonClick;
        UIEventListener.Get(Bet500_Collider).onClick = ButtonClick;

        // Second table's five chips; they go through the same handler, so a tap here also clears
        // any selection on the first table.
        UIEventListener.Get(Bet100_Collider_S02).onClick = ButtonClick;
        UIEventListener.Get(Bet300_Collider_S02).onClick = ButtonClick;
        UIEventListener.Get(Bet500_Collider_S02).onClick = ButtonClick;
        UIEventListener.Get(Bet750_Collider_S02).onClick = ButtonClick;
        UIEventListener.Get(Bet1000_Collider_S02).onClick = ButtonClick;

        // Third table's chips; the field name ending in an underscore must stay matched with its
        // declaration and with the comparison in ButtonClick.
        UIEventListener.Get(Bet1000_Collider_S03).onClick = ButtonClick;
        UIEventListener.Get(Bet1250_Collider_S03).onClick = ButtonClick;
        UIEventListener.Get(Bet1500_Collider_S03).onClick = ButtonClick;
        UIEventListener.Get(Bet1750_Collider_S03).onClick = ButtonClick;
        UIEventListener.Get(Bet2000_Collider_S03_).onClick = ButtonClick;

        // Fourth table's chips, the last group of five in the shared handler.
        UIEventListener.Get(Bet2000_Collider_S04).onClick = ButtonClick;
        UIEventListener.Get(Bet3000_Collider_S04).onClick = ButtonClick;
        UIEventListener.Get(Bet4000_Collider_S04).onClick = ButtonClick;
        UIEventListener.Get(Bet5000_Collider_S04).onClick = ButtonClick;
        UIEventListener.Get(Bet8000_Collider_S04).onClick = ButtonClick;

        // Each round button opens the next table: R_01 opens two, R_02 opens three, R_03 opens
        // four and R_04 wraps back to one. Since each scene method shows only its own R button,
        // repeated taps cycle 1→2→3→4→1 when the level allows it.
        UIEventListener.Get(bet_R_01).onClick = openBetLevelScene02;
        UIEventListener.Get(bet_R_02).onClick = openBetLevelScene03;
        UIEventListener.Get(bet_R_03).onClick = openBetLevelScene04;
        UIEventListener.Get(bet_R_04).onClick = openBetLevelScene01;
    }

    // Use this for initialization
    void Start()
    {
        
    }

    /// <summary>
    /// Clickable chip colliders for the first table; ButtonClick matches them by name, so these
    /// twenty objects need distinct names.
    /// </summary>
    public GameObject Bet5_Collider, Bet10_Collider, Bet50_Collider, Bet100_Collider, Bet500_Collider;

    public GameObject Bet100_Collider_S02, Bet300_Collider_S02, Bet500_Collider_S02, Bet750_Collider_S02, Bet1000_Collider_S02;

    public GameObject Bet1000_Collider_S03, Bet1250_Collider_S03, Bet1500_Collider_S03, Bet1750_Collider_S03, Bet2000_Collider_S03_;

    public GameObject Bet2000_Collider_S04, Bet3000_Collider_S04, Bet4000_Collider_S04, Bet5000_Collider_S04, Bet8000_Collider_S04;

    /// <summary>
    /// Table roots; the scene methods keep exactly one active.
    /// </summary>
    public GameObject TableS01, TableS02, TableS03, TableS04;

    /// <summary>
    /// For each chip there is an _01 and an _02 marker; a selected chip has them at local y 24 and
    /// 11, and an unselected chip has both at the origin.
    /// </summary>
    public GameObject Click_Bet_5_01, Click_Bet_5_02, Click_Bet_10_01, Click_Bet_10_02, Click_Bet_50_01, Click_Bet_50_02, Click_Bet_100_01, Click_Bet_100_02, Click_Bet_500_01, Click_Bet_500_02;

    public GameObject Click_Bet_100_S02_01, Click_Bet_100_S02_02, Click_Bet_300_S02_01, Click_Bet_300_S02_02, Click_Bet_500_S02_01, Click_Bet_500_S02_02, Click_Bet_750_S02_01, Click_Bet_750_S02_02, Click_Bet_1000_S02_01, Click_Bet_1000_S02_02;

    public GameObject Click_Bet_1000__S03_01, Click_Bet_1000__S03_02, Click_Bet_1250__S03_01, Click_Bet_1250__S03_02, Click_Bet_1500__S03_01, Click_Bet_1500__S03_02, Click_Bet_1750__S03_01, Click_Bet_1750__S03_02, Click_Bet_2000__S03_01, Click_Bet_2000__S03_02;

    public GameObject Click_Bet_2000_S04_01, Click_Bet_2000_S04_02, Click_Bet_3000_S04_01, Click_Bet_3000_S04_02, Click_Bet_4000_S04_01, Click_Bet_4000_S04_02, Click_Bet_5000_S04_01, Click_Bet_5000_S04_02, Click_Bet_8000_S04_01, Click_Bet_8000_S04_02;

    /// <summary>
    /// Selection flags in table and chip order; after ButtonClick, at most one of the twenty is
    /// true.
    /// </summary>
    public bool bet5, bet10, bet50, bet100, bet500;

    public bool bet100_02, bet300_02, bet500_02, bet750_02, bet1000_02;

    public bool bet1000_03, bet1250_03, bet1500_03, bet1750_03, bet2000_03;

    public bool bet2000_04, bet3000_04, bet4000_04, bet5000_04, bet8000_04;

    /// <summary>
    /// Runs every one of the twenty checks on each tap instead of stopping at the first match, so
    /// each chip not tapped is lowered and cleared in the same call. Example: tapping the 50 chip
    /// raises Click_Bet_50_01 to y 24 and _02 to y 11, sets bet50, and lowers the other nineteen
    /// pairs while clearing their flags.
    /// </summary>
    private void ButtonClick(GameObject button)
    {
        // Compares names rather than references, so two colliders with the same name would both be
        // selected by one tap.
        if (button.name == Bet5_Collider.name)
        {
            // Lifts the two markers of the selected chip to different heights (24 and 11) in their
            // parent's local space.
            Click_Bet_5_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_5_02.transform.localPosition = new Vector3(0, 11, 0);
            bet5 = true;
        }
        else
        {
            // Lowers the markers and clears the flag in the non-matching branch, which keeps to
            // one selection per tap.
            Click_Bet_5_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_5_02.transform.localPosition = new Vector3(0, 0, 0);
            bet5 = false;
        }

        if (button.name == Bet10_Collider.name)
        {
            Click_Bet_10_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_10_02.transform.localPosition = new Vector3(0, 11, 0);
            bet10 = true;
        }
        else
        {
            Click_Bet_10_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_10_02.transform.localPosition = new Vector3(0, 0, 0);
            bet10 = false;
        }

        if (button.name == Bet50_Collider.name)
        {
            Click_Bet_50_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_50_02.transform.localPosition = new Vector3(0, 11, 0);
            bet50 = true;
        }
        else
        {
            Click_Bet_50_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_50_02.transform.localPosition = new Vector3(0, 0, 0);
            bet50 = false;
        }

        if (button.name == Bet100_Collider.name)
        {
            Click_Bet_100_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_100_02.transform.localPosition = new Vector3(0, 11, 0);
            bet100 = true;
        }
        else
        {
            Click_Bet_100_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_100_02.transform.localPosition = new Vector3(0, 0, 0);
            bet100 = false;
        }

        if (button.name == Bet500_Collider.name)
        {
            Click_Bet_500_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_500_02.transform.localPosition = new Vector3(0, 11, 0);
            bet500 = true;
        }
        else
        {
            Click_Bet_500_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_500_02.transform.localPosition = new Vector3(0, 0, 0);
            bet500 = false;
        }

        // Second-table checks run even when the tap came from another table, so chips on hidden
        // tables are also lowered and cleared.
        if (button.name == Bet100_Collider_S02.name)
        {
            Click_Bet_100_S02_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_100_S02_02.transform.localPosition = new Vector3(0, 11, 0);
            bet100_02 = true;
        }
        else
        {
            Click_Bet_100_S02_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_100_S02_02.transform.localPosition = new Vector3(0, 0, 0);
            bet100_02 = false;
        }

        if (button.name == Bet300_Collider_S02.name)
        {
            Click_Bet_300_S02_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_300_S02_02.transform.localPosition = new Vector3(0, 11, 0);
            bet300_02 = true;
        }
        else
        {
            Click_Bet_300_S02_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_300_S02_02.transform.localPosition = new Vector3(0, 0, 0);
            bet300_02 = false;
        }

        if (button.name == Bet500_Collider_S02.name)
        {
            Click_Bet_500_S02_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_500_S02_02.transform.localPosition = new Vector3(0, 11, 0);
            bet500_02 = true;
        }
        else
        {
            Click_Bet_500_S02_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_500_S02_02.transform.localPosition = new Vector3(0, 0, 0);
            bet500_02 = false;
        }

        if (button.name == Bet750_Collider_S02.name)
        {
            Click_Bet_750_S02_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_750_S02_02.transform.localPosition = new Vector3(0, 11, 0);
            bet750_02 = true;
        }
        else
        {
            Click_Bet_750_S02_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_750_S02_02.transform.localPosition = new Vector3(0, 0, 0);
            bet750_02 = false;
        }

        if (button.name == Bet1000_Collider_S02.name)
        {
            Click_Bet_1000_S02_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_1000_S02_02.transform.localPosition = new Vector3(0, 11, 0);
            bet1000_02 = true;
        }
        else
        {
            Click_Bet_1000_S02_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_1000_S02_02.transform.localPosition = new Vector3(0, 0, 0);
            bet1000_02 = false;
        }

        if (button.name == Bet1000_Collider_S03.name)
        {
            Click_Bet_1000__S03_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_1000__S03_02.transform.localPosition = new Vector3(0, 11, 0);
            bet1000_03 = true;
        }
        else
        {
            Click_Bet_1000__S03_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_1000__S03_02.transform.localPosition = new Vector3(0, 0, 0);
            bet1000_03 = false;
        }

        if (button.name == Bet1250_Collider_S03.name)
        {
            Click_Bet_1250__S03_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_1250__S03_02.transform.localPosition = new Vector3(0, 11, 0);
            bet1250_03 = true;
        }
        else
        {
            Click_Bet_1250__S03_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_1250__S03_02.transform.localPosition = new Vector3(0, 0, 0);
            bet1250_03 = false;
        }

        if (button.name == Bet1500_Collider_S03.name)
        {
            Click_Bet_1500__S03_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_1500__S03_02.transform.localPosition = new Vector3(0, 11, 0);
            bet1500_03 = true;
        }
        else
        {
            Click_Bet_1500__S03_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_1500__S03_02.transform.localPosition = new Vector3(0, 0, 0);
            bet1500_03 = false;
        }

        if (button.name == Bet1750_Collider_S03.name)
        {
            Click_Bet_1750__S03_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_1750__S03_02.transform.localPosition = new Vector3(0, 11, 0);
            bet1750_03 = true;
        }
        else
        {
            Click_Bet_1750__S03_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_1750__S03_02.transform.localPosition = new Vector3(0, 0, 0);
            bet1750_03 = false;
        }

        if (button.name == Bet2000_Collider_S03_.name)
        {
            Click_Bet_2000__S03_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_2000__S03_02.transform.localPosition = new Vector3(0, 11, 0);
            bet2000_03 = true;
        }
        else
        {
            Click_Bet_2000__S03_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_2000__S03_02.transform.localPosition = new Vector3(0, 0, 0);
            bet2000_03 = false;
        }

        if (button.name == Bet2000_Collider_S04.name)
        {
            Click_Bet_2000_S04_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_2000_S04_02.transform.localPosition = new Vector3(0, 11, 0);
            bet2000_04 = true;
        }
        else
        {
            Click_Bet_2000_S04_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_2000_S04_02.transform.localPosition = new Vector3(0, 0, 0);
            bet2000_04 = false;
        }

        if (button.name == Bet3000_Collider_S04.name)
        {
            Click_Bet_3000_S04_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_3000_S04_02.transform.localPosition = new Vector3(0, 11, 0);
            bet3000_04 = true;
        }
        else
        {
            Click_Bet_3000_S04_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_3000_S04_02.transform.localPosition = new Vector3(0, 0, 0);
            bet3000_04 = false;
        }

        if (button.name == Bet4000_Collider_S04.name)
        {
            Click_Bet_4000_S04_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_4000_S04_02.transform.localPosition = new Vector3(0, 11, 0);
            bet4000_04 = true;
        }
        else
        {
            Click_Bet_4000_S04_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_4000_S04_02.transform.localPosition = new Vector3(0, 0, 0);
            bet4000_04 = false;
        }

        if (button.name == Bet5000_Collider_S04.name)
        {
            Click_Bet_5000_S04_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_5000_S04_02.transform.localPosition = new Vector3(0, 11, 0);
            bet5000_04 = true;
        }
        else
        {
            Click_Bet_5000_S04_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_5000_S04_02.transform.localPosition = new Vector3(0, 0, 0);
            bet5000_04 = false;
        }

        if (button.name == Bet8000_Collider_S04.name)
        {
            Click_Bet_8000_S04_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_8000_S04_02.transform.localPosition = new Vector3(0, 11, 0);
            bet8000_04 = true;
        }
        else
        {
            Click_Bet_8000_S04_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_8000_S04_02.transform.localPosition = new Vector3(0, 0, 0);
            bet8000_04 = false;
        }
    }

    /// <summary>
    /// Kept as Inspector-visible fields alongside the table and round-button references.
    /// </summary>
    public bool betScene01, betScene02, betScene03, betScene04;

    /// <summary>
    /// Round buttons; the active one decides which scene method the next tap calls.
    /// </summary>
    public GameObject bet_R_01, bet_R_02, bet_R_03, bet_R_04;

    /// <summary>
    /// 場景一下注設定
    /// </summary>
    public void openBetLevelScene01(GameObject button)
    {
        // Takes no level check and is the fallback for the other three scene methods, so it must
        // always be able to run.
        TableS01.SetActive(true);
        // Writes a fixed message to the Unity console on every call, including each fallback from
        // a locked table.
        Debug.Log("有反應");
        TableS02.SetActive(false);
        TableS03.SetActive(false);
        TableS04.SetActive(false);

        // Preselects the lowest chip of table one by raising its markers. Only this table's
        // markers are moved; markers on hidden tables keep their positions until their own scene
        // method or ButtonClick resets them.
        Click_Bet_5_01.transform.localPosition = new Vector3(0, 24, 0);
        Click_Bet_5_02.transform.localPosition = new Vector3(0, 11, 0);

        Click_Bet_10_01.transform.localPosition = new Vector3(0, 0, 0);
        Click_Bet_10_02.transform.localPosition = new Vector3(0, 0, 0);

        Click_Bet_50_01.transform.localPosition = new Vector3(0, 0, 0);
        Click_Bet_50_02.transform.localPosition = new Vector3(0, 0, 0);

        Click_Bet_100_01.transform.localPosition = new Vector3(0, 0, 0);
        Click_Bet_100_02.transform.localPosition = new Vector3(0, 0, 0);

        Click_Bet_500_01.transform.localPosition = new Vector3(0, 0, 0);
        Click_Bet_500_02.transform.localPosition = new Vector3(0, 0, 0);

        // All twenty flags are reset, not just table one's, so the only true flag is bet5 once the
        // table opens.
        bet5 = true;
        bet10 = false;
        bet50 = false;
        bet100 = false;
        bet500 = false;

        bet100_02 = false;
        bet300_02 = false;
        bet500_02 = false;
        bet750_02 = false;
        bet1000_02 = false;

        bet1000_03 = false;
        bet1250_03 = false;
        bet1500_03 = false;
        bet1750_03 = false;
        bet2000_03 = false;

        bet2000_04 = false;
        bet3000_04 = false;
        bet4000_04 = false;
        bet5000_04 = false;
        bet8000_04 = false;

        // Showing only R_01 means the next round-button tap goes to openBetLevelScene02.
        bet_R_01.SetActive(true);
        bet_R_02.SetActive(false);
        bet_R_03.SetActive(false);
        bet_R_04.SetActive(false);
    }
    /// <summary>
    /// 場景二下注設定
    /// </summary>
    public void openBetLevelScene02(GameObject button)
    {

        // Needs level 10 or higher (level > 9). Example: level 9 fails the check and the call
        // falls back to table one.
        if (PxSave.instance.level > 9)
        {
            TableS01.SetActive(false);
            TableS02.SetActive(true);
            TableS03.SetActive(false);
            TableS04.SetActive(false);

            // Preselects the lowest chip of table two.
            Click_Bet_100_S02_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_100_S02_02.transform.localPosition = new Vector3(0, 11, 0);

            Click_Bet_300_S02_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_300_S02_02.transform.localPosition = new Vector3(0, 0, 0);

            Click_Bet_500_S02_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_500_S02_02.transform.localPosition = new Vector3(0, 0, 0);

            Click_Bet_750_S02_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_750_S02_02.transform.localPosition = new Vector3(0, 0, 0);

            Click_Bet_1000_S02_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_1000_S02_02.transform.localPosition = new Vector3(0, 0, 0);

            // Clears every flag except bet100_02, matching the marker just raised.
            bet5 = false;
            bet10 = false;
            bet50 = false;
            bet100 = false;
            bet500 = false;

            bet100_02 = true;
            bet300_02 = false;
            bet500_02 = false;
            bet750_02 = false;
            bet1000_02 = false;

            bet1000_03 = false;
            bet1250_03 = false;
            bet1500_03 = false;
            bet1750_03 = false;
            bet2000_03 = false;

            bet2000_04 = false;
            bet3000_04 = false;
            bet4000_04 = false;
            bet5000_04 = false;
            bet8000_04 = false;

            // Shows R_02, so the next tap moves on to table three.
            bet_R_01.SetActive(false);
            bet_R_02.SetActive(true);
            bet_R_03.SetActive(false);
            bet_R_04.SetActive(false);
        }
        else
        {
            // A low level does not leave the view unchanged; it always resets to table one,
            // including its preselected chip and the R_01 button.
            openBetLevelScene01(button);
        }
    }
    /// <summary>
    /// 場景三下注設定
    /// </summary>
    public void openBetLevelScene03(GameObject button)
    {
        // Needs level 20 or higher. Example: at level 15, tapping R_02 lands on table one, not
        // table two, because the fallback goes to table one.
        if (PxSave.instance.level > 19)
        {
            TableS01.SetActive(false);
            TableS02.SetActive(false);
            TableS03.SetActive(true);
            TableS04.SetActive(false);

            // Preselects the lowest chip of table three.
            Click_Bet_1000__S03_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_1000__S03_02.transform.localPosition = new Vector3(0, 11, 0);

            Click_Bet_1250__S03_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_1250__S03_02.transform.localPosition = new Vector3(0, 0, 0);

            Click_Bet_1500__S03_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_1500__S03_02.transform.localPosition = new Vector3(0, 0, 0);

            Click_Bet_1750__S03_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_1750__S03_02.transform.localPosition = new Vector3(0, 0, 0);

            Click_Bet_2000__S03_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_2000__S03_02.transform.localPosition = new Vector3(0, 0, 0);

            bet5 = false;
            bet10 = false;
            bet50 = false;
            bet100 = false;
            bet500 = false;

            bet100_02 = false;
            bet300_02 = false;
            bet500_02 = false;
            bet750_02 = false;
            bet1000_02 = false;

            // Only the first chip of table three stays flagged.
            bet1000_03 = true;
            bet1250_03 = false;
            bet1500_03 = false;
            bet1750_03 = false;
            bet2000_03 = false;

            bet2000_04 = false;
            bet3000_04 = false;
            bet4000_04 = false;
            bet5000_04 = false;
            bet8000_04 = false;

            // Shows R_03, so the next tap goes to openBetLevelScene04.
            bet_R_01.SetActive(false);
            bet_R_02.SetActive(false);
            bet_R_03.SetActive(true);
            bet_R_04.SetActive(false);
        }
        else
        {
            // Same fallback as for table two: a locked table resets to table one.
            openBetLevelScene01(button);
        }
    }
    /// <summary>
    /// 場景四下注設定
    /// </summary>
    public void openBetLevelScene04(GameObject button)
    {
        // Needs level 30 or higher (level > 29).
        if (PxSave.instance.level > 29)
        {
            TableS01.SetActive(false);
            TableS02.SetActive(false);
            TableS03.SetActive(false);
            TableS04.SetActive(true);

            // Preselects the lowest chip of table four.
            Click_Bet_2000_S04_01.transform.localPosition = new Vector3(0, 24, 0);
            Click_Bet_2000_S04_02.transform.localPosition = new Vector3(0, 11, 0);

            Click_Bet_3000_S04_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_3000_S04_02.transform.localPosition = new Vector3(0, 0, 0);

            Click_Bet_4000_S04_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_4000_S04_02.transform.localPosition = new Vector3(0, 0, 0);

            Click_Bet_5000_S04_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_5000_S04_02.transform.localPosition = new Vector3(0, 0, 0);

            Click_Bet_8000_S04_01.transform.localPosition = new Vector3(0, 0, 0);
            Click_Bet_8000_S04_02.transform.localPosition = new Vector3(0, 0, 0);

            bet5 = false;
            bet10 = false;
            bet50 = false;
            bet100 = false;
            bet500 = false;

            bet100_02 = false;
            bet300_02 = false;
            bet500_02 = false;
            bet750_02 = false;
            bet1000_02 = false;

            bet1000_03 = false;
            bet1250_03 = false;
            bet1500_03 = false;
            bet1750_03 = false;
            bet2000_03 = false;

            // Only the first chip of table four stays flagged.
            bet2000_04 = true;
            bet3000_04 = false;
            bet4000_04 = false;
            bet5000_04 = false;
            bet8000_04 = false;

            // Shows R_04, whose handler wraps back to openBetLevelScene01.
            bet_R_01.SetActive(false);
            bet_R_02.SetActive(false);
            bet_R_03.SetActive(false);
            bet_R_04.SetActive(true);
        }
        else
        {
            // A locked table four also sends the player back to table one.
            openBetLevelScene01(button);
        }
    }




    /// <summary>
    /// Backgrounds toggled by choosebetScene04 from the label text; the same code keeps one active
    /// when a label matches.
    /// </summary>
    public GameObject betSceneBG01, betSceneBG02, betSceneBG03, betSceneBG04;

    /// <summary>
    /// The label whose text is compared against four fixed strings; the text must match one of them
    /// exactly, or no background changes.
    /// </summary>
    public UILabel betChange;

    /// <summary>
    /// Text changes are acted on only while this UI object is active.
    /// </summary>
    public GameObject bet_UI;


    /// <summary>
    /// 跳轉對應場景
    /// </summary>
    public void choosebetScene04()
    {
        // The four checks are not chained with else, but the label can equal only one string, so
        // at most one branch runs. When bet_UI is inactive or the text matches none of them, the
        // backgrounds and State flags keep their last values.
        if (bet_UI.activeSelf == true && betChange.text == "一般馬場")
        {
            betSceneBG01.SetActive(true);
            betSceneBG02.SetActive(false);
            betSceneBG03.SetActive(false);
            betSceneBG04.SetActive(false);

            // Mirrors the chosen background into four exclusive flags on State.instance, which
            // must exist before this runs.
            State.instance.P3_Scene_01 = true;
            State.instance.P3_Scene_02 = false;
            State.instance.P3_Scene_03 = false;
            State.instance.P3_Scene_04 = false;
        }
        // Second string selects the second background and sets only P3_Scene_02.
        if (bet_UI.activeSelf == true && betChange.text == "高級馬場")
        {
            betSceneBG01.SetActive(false);
            betSceneBG02.SetActive(true);
            betSceneBG03.SetActive(false);
            betSceneBG04.SetActive(false);

            State.instance.P3_Scene_01 = false;
            State.instance.P3_Scene_02 = true;
            State.instance.P3_Scene_03 = false;
            State.instance.P3_Scene_04 = false;
        }
        // Third string selects the third background and sets only P3_Scene_03.
        if (bet_UI.activeSelf == true && betChange.text == "專家馬場")
        {
            betSceneBG01.SetActive(false);
            betSceneBG02.SetActive(false);
            betSceneBG03.SetActive(true);
            betSceneBG04.SetActive(false);

            State.instance.P3_Scene_01 = false;
            State.instance.P3_Scene_02 = false;
            State.instance.P3_Scene_03 = true;
            State.instance.P3_Scene_04 = false;
        }
        // Fourth string selects the fourth background and sets only P3_Scene_04.
        if (bet_UI.activeSelf == true && betChange.text == "大亨馬場")
        {
            betSceneBG01.SetActive(false);
            betSceneBG02.SetActive(false);
            betSceneBG03.SetActive(false);
            betSceneBG04.SetActive(true);

            State.instance.P3_Scene_01 = false;
            State.instance.P3_Scene_02 = false;
            State.instance.P3_Scene_03 = false;
            State.instance.P3_Scene_04 = true;
        }

    }

    /// <summary>
    /// The popup is only tested for null here; the text that decides the background is read from
    /// betChange.
    /// </summary>
    public UIPopupList listBetChange;

    // Update is called once per frame
    void Update()
    {
        // While the popup is assigned, the label is checked every frame, so the same background
        // and flags are written again each frame while the text stays the same.
        if (listBetChange != null)
        {
            choosebetScene04();
        }

    }
}
