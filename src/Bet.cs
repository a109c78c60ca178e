/*
 * Keeps a running stake for each of eight numbered bet buttons and a grand total, all shown in
 * NGUI labels. Every click goes through one handler that picks the slot by the clicked
 * GameObject's name and adds the chip values whose flags are set on the sibling OnClickBetButton
 * component. It then refreshes that slot's label and recomputes the total. The int fields hold the
 * amounts; the labels only mirror them.
 */
using UnityEngine;

public class Bet : MonoBehaviour
{

    /// <summary>
    /// The eight clickable bet targets. Their GameObject names must be exactly Bet_1 to Bet_8,
    /// because ButtonClick switches on button.name, not on these references.
    /// </summary>
    public GameObject Bet_1, Bet_2, Bet_3, Bet_4, Bet_5, Bet_6, Bet_7, Bet_8;
    /// <summary>
    /// Found on this same GameObject in Awake; it supplies the bet5 to bet500 flags read on every
    /// click. If that component is absent this stays null and the first click throws a
    /// NullReferenceException.
    /// </summary>
    private OnClickBetButton onclickbetbutton_script;
    public UILabel Bet_1_lable, Bet_2_lable, Bet_3_lable, Bet_4_lable, Bet_5_lable, Bet_6_lable, Bet_7_lable, Bet_8_lable, allbet_money_lable;
    /// <summary>
    /// Per-slot running stakes, starting at whatever the Inspector holds (0 by default); this class
    /// only ever adds to them.
    /// </summary>
    public int Bet_1_lable_int, Bet_2_lable_int, Bet_3_lable_int, Bet_4_lable_int, Bet_5_lable_int, Bet_6_lable_int, Bet_7_lable_int, Bet_8_lable_int;
    //下注金額
    public int sum_all_bet_money;
    /// <summary>
    /// When true, Start leaves the labels' existing text in place instead of blanking them.
    /// </summary>
    public bool continue_bet;
    public Winbet button1_2;
    //=============================說明列舉型別Winbet=============================//
    public enum Winbet
    {
        Null = 0,
        BetOne = 1,
        BetTwo = 2,

    }
    /// <summary>
    /// All eight buttons share ButtonClick. Assigning onClick replaces any handler already on that
    /// listener rather than adding to it.
    /// </summary>
    void Awake()
    {
        UIEventListener.Get(Bet_1).onClick = ButtonClick;
        UIEventListener.Get(Bet_2).onClick = ButtonClick;
        UIEventListener.Get(Bet_3).onClick = ButtonClick;
        UIEventListener.Get(Bet_4).onClick = ButtonClick;
        UIEventListener.Get(Bet_5).onClick = ButtonClick;
        UIEventListener.Get(Bet_6).onClick = ButtonClick;
        UIEventListener.Get(Bet_7).onClick = ButtonClick;
        UIEventListener.Get(Bet_8).onClick = ButtonClick;
        onclickbetbutton_script = gameObject.GetComponent<OnClickBetButton>();
    }

    void Start()
    {
        // Only the label text is cleared; the int stakes keep their values, so the next click
        // shows the accumulated amount. Example: Bet_3_lable_int is 50 from the Inspector and the
        // label is blank; a click with bet10 set shows 60.
        if (continue_bet == false)
        {
            Bet_1_lable.text = string.Empty;
            Bet_2_lable.text = string.Empty;
            Bet_3_lable.text = string.Empty;
            Bet_4_lable.text = string.Empty;
            Bet_5_lable.text = string.Empty;
            Bet_6_lable.text = string.Empty;
            Bet_7_lable.text = string.Empty;
            Bet_8_lable.text = string.Empty;
            allbet_money_lable.text = string.Empty;
        }
    }


    /// <summary>
    /// Works out the clicked slot from button.name and adds chips to it. The five flag checks are
    /// independent ifs, not else-if, so every set flag adds on one click: with bet5 and bet50 both
    /// true, a click on Bet_4 takes a stake of 20 to 25, then 75, logging twice. A name outside
    /// Bet_1 to Bet_8 matches no case, yet the total is still recomputed.
    /// </summary>
    private void ButtonClick(GameObject button)
    {
        Debug.Log(button.name);
        switch (button.name)
        {
            //下注號碼1號
            case "Bet_1":
                //調用Function
                BetMumber();
                break;
            //下注號碼2號
            case "Bet_2":
                // Each set flag adds its chip value and rewrites the label at once, so the label
                // equals Bet_2_lable_int when the case ends. Example: stake 0 with only bet100
                // set; two clicks give 100, then 200.
                if (onclickbetbutton_script.bet5 == true)
                {
                    Bet_2_lable_int += 5;
                    Bet_2_lable.text = Bet_2_lable_int.ToString();
                    Debug.Log("下注號碼為2號 / 下注金額為" + Bet_2_lable_int + "元");
                }
                if (onclickbetbutton_script.bet10 == true)
                {
                    Bet_2_lable_int += 10;
                    Bet_2_lable.text = Bet_2_lable_int.ToString();
                    Debug.Log("下注號碼為2號 / 下注金額為" + Bet_2_lable_int + "元");
                }
                if (onclickbetbutton_script.bet50 == true)
                {
                    Bet_2_lable_int += 50;
                    Bet_2_lable.text = Bet_2_lable_int.ToString();
                    Debug.Log("下注號碼為2號 / 下注金額為" + Bet_2_lable_int + "元");
                }
                if (onclickbetbutton_script.bet100 == true)
                {
                    Bet_2_lable_int += 100;
                    Bet_2_lable.text = Bet_2_lable_int.ToString();
                    Debug.Log("下注號碼為2號 / 下注金額為" + Bet_2_lable_int + "元");
                }
                if (onclickbetbutton_script.bet500 == true)
                {
                    Bet_2_lable_int += 500;
                    Bet_2_lable.text = Bet_2_lable_int.ToString();
                    Debug.Log("下注號碼為2號 / 下注金額為" + Bet_2_lable_int + "元");
                }
                break;
            //下注號碼3號
            case "Bet_3":
                // Slot 3 uses the same steps with its own fields; with no flag set the click
                // changes nothing here, and only the logs and the total run.
                if (onclickbetbutton_script.bet5 == true)
                {
                    Bet_3_lable_int += 5;
                    Bet_3_lable.text = Bet_3_lable_int.ToString();
                    Debug.Log("下注號碼為3號 / 下注金額為" + Bet_3_lable_int + "元");
                }
                if (onclickbetbutton_script.bet10 == true)
                {
                    Bet_3_lable_int += 10;
                    Bet_3_lable.text = Bet_3_lable_int.ToString();
                    Debug.Log("下注號碼為3號 / 下注金額為" + Bet_3_lable_int + "元");
                }
                if (onclickbetbutton_script.bet50 == true)
                {
                    Bet_3_lable_int += 50;
                    Bet_3_lable.text = Bet_3_lable_int.ToString();
                    Debug.Log("下注號碼為3號 / 下注金額為" + Bet_3_lable_int + "元");
                }
                if (onclickbetbutton_script.bet100 == true)
                {
                    Bet_3_lable_int += 100;
                    Bet_3_lable.text = Bet_3_lable_int.ToString();
                    Debug.Log("下注號碼為3號 / 下注金額為" + Bet_3_lable_int + "元");
                }
                if (onclickbetbutton_script.bet500 == true)
                {
                    Bet_3_lable_int += 500;
                    Bet_3_lable.text = Bet_3_lable_int.ToString();
                    Debug.Log("下注號碼為3號 / 下注金額為" + Bet_3_lable_int + "元");
                }
                break;
            //下注號碼4號
            case "Bet_4":
                // Slot 4 example: bet10 and bet100 set, stake 30; one click logs 40, then 140.
                if (onclickbetbutton_script.bet5 == true)
                {
                    Bet_4_lable_int += 5;
                    Bet_4_lable.text = Bet_4_lable_int.ToString();
                    Debug.Log("下注號碼為4號 / 下注金額為" + Bet_4_lable_int + "元");
                }
                if (onclickbetbutton_script.bet10 == true)
                {
                    Bet_4_lable_int += 10;
                    Bet_4_lable.text = Bet_4_lable_int.ToString();
                    Debug.Log("下注號碼為4號 / 下注金額為" + Bet_4_lable_int + "元");
                }
                if (onclickbetbutton_script.bet50 == true)
                {
                    Bet_4_lable_int += 50;
                    Bet_4_lable.text = Bet_4_lable_int.ToString();
                    Debug.Log("下注號碼為4號 / 下注金額為" + Bet_4_lable_int + "元");
                }
                if (onclickbetbutton_script.bet100 == true)
                {
                    Bet_4_lable_int += 100;
                    Bet_4_lable.text = Bet_4_lable_int.ToString();
                    Debug.Log("下注號碼為4號 / 下注金額為" + Bet_4_lable_int + "元");
                }
                if (onclickbetbutton_script.bet500 == true)
                {
                    Bet_4_lable_int += 500;
                    Bet_4_lable.text = Bet_4_lable_int.ToString();
                    Debug.Log("下注號碼為4號 / 下注金額為" + Bet_4_lable_int + "元");
                }
                break;
            //下注號碼5號
            case "Bet_5":
                // The chip order 5, 10, 50, 100, 500 affects only the log lines; the final stake
                // is the same sum whatever order the flags are checked in.
                if (onclickbetbutton_script.bet5 == true)
                {
                    Bet_5_lable_int += 5;
                    Bet_5_lable.text = Bet_5_lable_int.ToString();
                    Debug.Log("下注號碼為5號 / 下注金額為" + Bet_5_lable_int + "元");
                }
                if (onclickbetbutton_script.bet10 == true)
                {
                    Bet_5_lable_int += 10;
                    Bet_5_lable.text = Bet_5_lable_int.ToString();
                    Debug.Log("下注號碼為5號 / 下注金額為" + Bet_5_lable_int + "元");
                }
                if (onclickbetbutton_script.bet50 == true)
                {
                    Bet_5_lable_int += 50;
                    Bet_5_lable.text = Bet_5_lable_int.ToString();
                    Debug.Log("下注號碼為5號 / 下注金額為" + Bet_5_lable_int + "元");
                }
                if (onclickbetbutton_script.bet100 == true)
                {
                    Bet_5_lable_int += 100;
                    Bet_5_lable.text = Bet_5_lable_int.ToString();
                    Debug.Log("下注號碼為5號 / 下注金額為" + Bet_5_lable_int + "元");
                }
                if (onclickbetbutton_script.bet500 == true)
                {
                    Bet_5_lable_int += 500;
                    Bet_5_lable.text = Bet_5_lable_int.ToString();
                    Debug.Log("下注號碼為5號 / 下注金額為" + Bet_5_lable_int + "元");
                }
                break;
            //下注號碼6號
            case "Bet_6":
                // Slot 6: with all five flags set, one click adds 665 (5 + 10 + 50 + 100 + 500).
                if (onclickbetbutton_script.bet5 == true)
                {
                    Bet_6_lable_int += 5;
                    Bet_6_lable.text = Bet_6_lable_int.ToString();
                    Debug.Log("下注號碼為6號 / 下注金額為" + Bet_6_lable_int + "元");
                }
                if (onclickbetbutton_script.bet10 == true)
                {
                    Bet_6_lable_int += 10;
                    Bet_6_lable.text = Bet_6_lable_int.ToString();
                    Debug.Log("下注號碼為6號 / 下注金額為" + Bet_6_lable_int + "元");
                }
                if (onclickbetbutton_script.bet50 == true)
                {
                    Bet_6_lable_int += 50;
                    Bet_6_lable.text = Bet_6_lable_int.ToString();
                    Debug.Log("下注號碼為6號 / 下注金額為" + Bet_6_lable_int + "元");
                }
                if (onclickbetbutton_script.bet100 == true)
                {
                    Bet_6_lable_int += 100;
                    Bet_6_lable.text = Bet_6_lable_int.ToString();
                    Debug.Log("下注號碼為6號 / 下注金額為" + Bet_6_lable_int + "元");
                }
                if (onclickbetbutton_script.bet500 == true)
                {
                    Bet_6_lable_int += 500;
                    Bet_6_lable.text = Bet_6_lable_int.ToString();
                    Debug.Log("下注號碼為6號 / 下注金額為" + Bet_6_lable_int + "元");
                }
                break;
            //下注號碼7號
            case "Bet_7":
                // Each log line prints the running stake after that single chip, not the amount
                // the whole click added.
                if (onclickbetbutton_script.bet5 == true)
                {
                    Bet_7_lable_int += 5;
                    Bet_7_lable.text = Bet_7_lable_int.ToString();
                    Debug.Log("下注號碼為7號 / 下注金額為" + Bet_7_lable_int + "元");
                }
                if (onclickbetbutton_script.bet10 == true)
                {
                    Bet_7_lable_int += 10;
                    Bet_7_lable.text = Bet_7_lable_int.ToString();
                    Debug.Log("下注號碼為7號 / 下注金額為" + Bet_7_lable_int + "元");
                }
                if (onclickbetbutton_script.bet50 == true)
                {
                    Bet_7_lable_int += 50;
                    Bet_7_lable.text = Bet_7_lable_int.ToString();
                    Debug.Log("下注號碼為7號 / 下注金額為" + Bet_7_lable_int + "元");
                }
                if (onclickbetbutton_script.bet100 == true)
                {
                    Bet_7_lable_int += 100;
                    Bet_7_lable.text = Bet_7_lable_int.ToString();
                    Debug.Log("下注號碼為7號 / 下注金額為" + Bet_7_lable_int + "元");
                }
                if (onclickbetbutton_script.bet500 == true)
                {
                    Bet_7_lable_int += 500;
                    Bet_7_lable.text = Bet_7_lable_int.ToString();
                    Debug.Log("下注號碼為7號 / 下注金額為" + Bet_7_lable_int + "元");
                }
                break;
            //下注號碼8號
            case "Bet_8":
                // Slot 8 is the last case. There is no default branch, so unmatched names go
                // straight on to the log and sumbet below.
                if (onclickbetbutton_script.bet5 == true)
                {
                    Bet_8_lable_int += 5;
                    Bet_8_lable.text = Bet_8_lable_int.ToString();
                    Debug.Log("下注號碼為8號 / 下注金額為" + Bet_8_lable_int + "元");
                }
                if (onclickbetbutton_script.bet10 == true)
                {
                    Bet_8_lable_int += 10;
                    Bet_8_lable.text = Bet_8_lable_int.ToString();
                    Debug.Log("下注號碼為8號 / 下注金額為" + Bet_8_lable_int + "元");
                }
                if (onclickbetbutton_script.bet50 == true)
                {
                    Bet_8_lable_int += 50;
                    Bet_8_lable.text = Bet_8_lable_int.ToString();
                    Debug.Log("下注號碼為8號 / 下注金額為" + Bet_8_lable_int + "元");
                }
                if (onclickbetbutton_script.bet100 == true)
                {
                    Bet_8_lable_int += 100;
                    Bet_8_lable.text = Bet_8_lable_int.ToString();
                    Debug.Log("下注號碼為8號 / 下注金額為" + Bet_8_lable_int + "元");
                }
                if (onclickbetbutton_script.bet500 == true)
                {
                    Bet_8_lable_int += 500;
                    Bet_8_lable.text = Bet_8_lable_int.ToString();
                    Debug.Log("下注號碼為8號 / 下注金額為" + Bet_8_lable_int + "元");
                }
                break;
        }
        // Logs the five flag states once per click, after any stake update, whichever slot
        // matched.
        Debug.Log(" 注碼5=" + onclickbetbutton_script.bet5
                              + " 注碼10=" + onclickbetbutton_script.bet10
                              + " 注碼50=" + onclickbetbutton_script.bet50
                              + " 注碼100=" + onclickbetbutton_script.bet100
                              + " 注碼500=" + onclickbetbutton_script.bet500);

        // Runs after every click, matched or not, so the grand total label stays in step with the
        // eight int stakes.
        sumbet();
    }


    /// <summary>
    /// Handles slot 1 for ButtonClick with the same five independent flag checks as the inline
    /// cases, writing Bet_1_lable_int and its label. It does not refresh the total itself;
    /// ButtonClick calls sumbet after it returns, so any other caller must call sumbet too.
    /// </summary>
    void BetMumber()
    {
        //下注號碼1號
        //判斷是否已按下注碼
        int[] nums = new int[35];
        if (onclickbetbutton_script.bet5 == true)
        {
            Bet_1_lable_int += 5;
            Bet_1_lable.text = Bet_1_lable_int.ToString();
            Debug.Log("下注號碼為1號 / 下注金額為" + Bet_1_lable_int + "元");
        }

        if (onclickbetbutton_script.bet10 == true)
        {
            Bet_1_lable_int += 10;
            Bet_1_lable.text = Bet_1_lable_int.ToString();
            Debug.Log("下注號碼為1號 / 下注金額為" + Bet_1_lable_int + "元");
        }

        if (onclickbetbutton_script.bet50 == true)
        {
            Bet_1_lable_int += 50;
            Bet_1_lable.text = Bet_1_lable_int.ToString();
            Debug.Log("下注號碼為1號 / 下注金額為" + Bet_1_lable_int + "元");
        }

        if (onclickbetbutton_script.bet100 == true)
        {
            Bet_1_lable_int += 100;
            Bet_1_lable.text = Bet_1_lable_int.ToString();
            Debug.Log("下注號碼為1號 / 下注金額為" + Bet_1_lable_int + "元");
        }

        if (onclickbetbutton_script.bet500 == true)
        {
            Bet_1_lable_int += 500;
            Bet_1_lable.text = Bet_1_lable_int.ToString();
            Debug.Log("下注號碼為1號 / 下注金額為" + Bet_1_lable_int + "元");
        }
    }

    /// <summary>
    /// Rebuilds the total from scratch by adding all eight stakes, so it is right whichever slot
    /// changed. Example: stakes 15, 0, 100, 0, 0, 0, 0, 10 give 125. This is plain unchecked int
    /// addition, so a sum past int.MaxValue wraps.
    /// </summary>
    void sumbet()
    {
        sum_all_bet_money = Bet_1_lable_int + Bet_2_lable_int + Bet_3_lable_int + Bet_4_lable_int + Bet_5_lable_int + Bet_6_lable_int + Bet_7_lable_int + Bet_8_lable_int;
        allbet_money_lable.text = sum_all_bet_money.ToString();
    }

    void Update()
    {

    }

}
