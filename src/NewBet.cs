/*
 * Runs one round of an eight-horse betting table. It draws the finishing order at startup, lets
 * the player stack chips on 36 bet cells, and prices the payout against that order, which is
 * already drawn. Awake builds the MapUse table, which turns a winning horse or a winning pair into
 * a cell index, and hooks every cell's click. Start then clears the bets, rolls fresh odds,
 * shuffles and publishes the order, so the result exists before any chip is placed. Each click
 * adds chips to bet_int, then sumbet recomputes the stake and the remaining coins and sumwin
 * recomputes the payout; updateWinCoin later sends the net result to the game server.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;

public class NewBet : MonoBehaviour {
    /// <summary>
    /// Set in Awake to this component so other classes can reach it; a later NewBet's Awake
    /// overwrites it.
    /// </summary>
    public static NewBet instance;
    /// <summary>
    /// Taken from the same GameObject in Awake; its denomination flags decide how much each click
    /// adds in ButtonClick.
    /// </summary>
    OnClickBetButton onclickbetbutton_script;
    WinOdds winodds_script;
    public UILabel allbet_money_lable;
    public UILabel allwin_lable;
    public UILabel betUI_bettotal;
    public UILabel rankNumHorse;
    
    public int sum_all_bet_money;
    public int numAction;
    float _oddsRandom;
    /// <summary>
    /// Coin balance copied from PxSave in Start; it stays fixed while bets are placed, and the
    /// remaining balance is always derived from it.
    /// </summary>
    public int tempCoin;
    /// <summary>
    /// Balance left after the current stake, that is tempCoin minus the sum of bet_int; ButtonClick
    /// checks it before it adds chips.
    /// </summary>
    public int tempCoinAfterBet;

    /// <summary>
    /// Indices 0 to 7 are single bets on horses 1 to 8, and indices 8 to 35 are the 28 unordered
    /// pairs of horses, as laid out by MapUse.
    /// </summary>
    public GameObject[] bet = new GameObject[36];
    public UILabel[] bet_lable = new UILabel[36];
    /// <summary>
    /// Stake in coins per cell, with the same indices as bet and bet_lable.
    /// </summary>
    public int[] bet_int = new int[36];

    /// <summary>
    /// Odds per cell rolled by setOdds, indexed like bet_int; static so other classes can read
    /// them.
    /// </summary>
    public static float[] _betOdds = new float[36];

    /// <summary>
    /// Sum of all stakes, written by sumbet; the field is a float but is only ever set from an int
    /// sum or zero.
    /// </summary>
    public static float toGameServerBetTotalSum = 0;
    
    /// <summary>
    /// MapUse[horse][0] gives the single-bet cell of that horse, and MapUse[a][b] with a != b gives
    /// the pair cell; row 0 and the diagonal stay 0.
    /// </summary>
    public static int[][] MapUse;

    /// <summary>
    /// oddsMoney01 is the payout of the single bet on the winner, oddsMoney02 the payout of the
    /// pair bet on the first two horses, and oddsMoneySum their total; each includes the stake.
    /// </summary>
    public float oddsMoney01;
    public float oddsMoney02;
    public float oddsMoneySum;
    /// <summary>
    /// Net result of the round: oddsMoneySum minus the total stake, so it is negative when the
    /// payout is below the stake.
    /// </summary>
    public float oddsMoneyWin;
    /// <summary>
    /// Stakes sumwin found on the winner's single cell (mm) and on the first-two pair cell (nn).
    /// </summary>
    public int mm;
    public int nn;
    public float oddsOne;
    public float oddsTwo;

    
    /// <summary>
    /// pnum[i] is the 0-based finishing place of horse i+1, copied from the shuffled arr.
    /// </summary>
    public static int[] pnum = new int[8];
    /// <summary>
    /// pnumNo1 to pnumNo8 hold the 1-based number of the horse that finished in places 1 to 8; each
    /// is 0 until GiveNum sets it.
    /// </summary>
    public static int pnumNo1 = 0;
    public static int pnumNo2 = 0;
    public static int pnumNo3 = 0;
    public static int pnumNo4 = 0;
    public static int pnumNo5 = 0;
    public static int pnumNo6 = 0;
    public static int pnumNo7 = 0;
    public static int pnumNo8 = 0;
    /// <summary>
    /// Inverse of pnum: numList[place] is the 0-based index of the horse in that place.
    /// </summary>
    public static int[] numList = new int[8];
    /// <summary>
    /// Copies of pnum from the last five draws at most, oldest first.
    /// </summary>
    public System.Collections.ArrayList horseWinAllNumber;

    /// <summary>
    /// Permutation of 0..7, shuffled by washNum and read by GiveNum.
    /// </summary>
    private int[] arr = new int[8];

    /// <summary>
    /// For each place, the winning horse numbers of the last five draws as strings; all eight lists
    /// stay aligned with horseWinAllNumber.
    /// </summary>
    public System.Collections.ArrayList horseWinScoreOne;
    public System.Collections.ArrayList horseWinScoreTwo;
    public System.Collections.ArrayList horseWinScoreThree;
    public System.Collections.ArrayList horseWinScoreFour;
    public System.Collections.ArrayList horseWinScoreFive;
    public System.Collections.ArrayList horseWinScoreSix;
    public System.Collections.ArrayList horseWinScoreSeven;
    public System.Collections.ArrayList horseWinScoreEight;
    //
    public System.Collections.ArrayList sunOne;
    public string one;
    public string two;
    public string three;
    public string four;
    public string five;
    //
    public string oneall;
    public string twoall;
    public string threeall;
    public string fourall;
    public string fiveall;
    public string sixall;
    public string sevenall;
    public string eightall;
    
    public float onewintext;
    public float twowintext;
    
    /// <summary>
    /// MapUse is built here, before Start, so sumwin can index it from the first click.
    /// </summary>
    void Awake() {
        instance = this;

        horseWinAllNumber = new System.Collections.ArrayList();
        horseWinScoreOne = new System.Collections.ArrayList();
        horseWinScoreTwo = new System.Collections.ArrayList();
        horseWinScoreThree = new System.Collections.ArrayList();
        horseWinScoreFour = new System.Collections.ArrayList();
        horseWinScoreFive = new System.Collections.ArrayList();
        horseWinScoreSix = new System.Collections.ArrayList();
        horseWinScoreSeven = new System.Collections.ArrayList();
        horseWinScoreEight = new System.Collections.ArrayList();

        sunOne = new System.Collections.ArrayList();

        // Nine rows and columns let horse numbers 1 to 8 index directly, and column 0 doubles as
        // the single-bet slot.
        MapUse = new int[9][];
        for (int a = 0; a < MapUse.Length; a++) {
            MapUse[a] = new int[9];
        }
        // A single bet on horse n maps to cell n-1.
        MapUse[1][0] = 0; MapUse[2][0] = 1; MapUse[3][0] = 2; MapUse[4][0] = 3;
        MapUse[5][0] = 4; MapUse[6][0] = 5; MapUse[7][0] = 6; MapUse[8][0] = 7;

        // Pairs are numbered 8 to 35 in the order (1,2)..(1,8), (2,3)..(7,8), and both orders map
        // to the same cell. For example, horses 3 and 5 give cell 22 either way.
        MapUse[1][2] = MapUse[2][1] = 8;
        MapUse[1][3] = MapUse[3][1] = 9;
        MapUse[1][4] = MapUse[4][1] = 10;
        MapUse[1][5] = MapUse[5][1] = 11;
        MapUse[1][6] = MapUse[6][1] = 12;
        MapUse[1][7] = MapUse[7][1] = 13;
        MapUse[1][8] = MapUse[8][1] = 14;

        MapUse[2][3] = MapUse[3][2] = 15;
        MapUse[2][4] = MapUse[4][2] = 16;
        MapUse[2][5] = MapUse[5][2] = 17;
        MapUse[2][6] = MapUse[6][2] = 18;
        MapUse[2][7] = MapUse[7][2] = 19;
        MapUse[2][8] = MapUse[8][2] = 20;

        MapUse[3][4] = MapUse[4][3] = 21;
        MapUse[3][5] = MapUse[5][3] = 22;
        MapUse[3][6] = MapUse[6][3] = 23;
        MapUse[3][7] = MapUse[7][3] = 24;
        MapUse[3][8] = MapUse[8][3] = 25;

        MapUse[4][5] = MapUse[5][4] = 26;
        MapUse[4][6] = MapUse[6][4] = 27;
        MapUse[4][7] = MapUse[7][4] = 28;
        MapUse[4][8] = MapUse[8][4] = 29;

        MapUse[5][6] = MapUse[6][5] = 30;
        MapUse[5][7] = MapUse[7][5] = 31;
        MapUse[5][8] = MapUse[8][5] = 32;

        MapUse[6][7] = MapUse[7][6] = 33;
        MapUse[6][8] = MapUse[8][6] = 34;

        MapUse[7][8] = MapUse[8][7] = 35;

        // Only writes the saved history string to the log; nothing is restored into the lists.
        hrLoad();

        
        // All 36 cells share ButtonClick, which finds the clicked cell by comparing object
        // references.
        for (int a = 0; a < bet.Length; a++) {
            UIEventListener.Get(bet[a]).onClick = ButtonClick;
        }
        onclickbetbutton_script = gameObject.GetComponent<OnClickBetButton>();
    }

    public void Start() {
        // The cast drops any fraction of the saved coin value.
        tempCoin = (int)PxSave.instance.coin;
        tempCoinAfterBet = tempCoin;
        State.instance.autoBet = false;
        // The place numbers are cleared before GiveNum sets them again. The order matters:
        // clearScore resets the stakes, setOdds prices the cells, and washNum must shuffle arr
        // before GiveNum reads it.
        pnumNo1 = 0;
        pnumNo2 = 0;
		clearScore();
        setOdds();
        washNum();
        GiveNum();
    }

    /// <summary>
    /// Single-horse cells get odds in [1.2, 8.2] and pair cells get odds in [1.1, 15.0]; the float
    /// Random.Range includes both ends.
    /// </summary>
    public void setOdds()
    {
        for (int i = 0; i < 8; i++)
        {
            _oddsRandom = Random.Range(1.2f, 8.2f);
            _betOdds[i] = _oddsRandom;
        }
        for (int i = 8; i < _betOdds.Length; i++)
        {
            _oddsRandom = Random.Range(1.1f, 15.0f);
            _betOdds[i] = _oddsRandom;
        }
        for (int i = 0; i < _betOdds.Length; i++)
        {
            // Needs scene objects named bet_1_odds through bet_36_odds. The label shows one
            // decimal, while payouts use the full float, so odds of 2.46 are shown as 2.5.
            GameObject.Find("bet_" + (i + 1).ToString() + "_odds").GetComponent<UILabel>().text = _betOdds[i].ToString("0.0");
        }
    }

    /// <summary>
    /// Resets stakes, labels and payout totals; tempCoin and tempCoinAfterBet are left untouched.
    /// </summary>
    public void clearScore()
    {
        oddsMoney01 = 0;
        oddsMoney02 = 0;
        oddsMoneySum = 0;
        toGameServerBetTotalSum = 0;
        oddsOne = 0;
        oddsTwo = 0;

        this.allbet_money_lable.text = string.Empty;
        this.allwin_lable.text = string.Empty;
        for (int a = 0; a < bet_int.Length; a++)
        {
            bet_int[a] = 0;
            bet_lable[a].text = string.Empty;
        }
    }

    /// <summary>
    /// Starts from the identity order and applies 300 random swaps; x and y may be equal, but swaps
    /// only rearrange, so arr is always a permutation of 0..7.
    /// </summary>
    public void washNum()
    {

        for (int i = 0; i < arr.Length; i++)
        {
            arr[i] = i;
        }
        // The outer loop runs exactly once.
        for (int j = 0; j < 1; j++)
        {
            for (int i = 0; i < 300; i++)
            {
                // The int overload of Random.Range excludes its maximum, so x and y fall in 0..7.
                int x = Random.Range(0, arr.Length);
                int y = Random.Range(0, arr.Length);
                int tem = arr[x];
                arr[x] = arr[y];
                arr[y] = tem;
            }
        }
    }
//給一組亂數出來
    public void GiveNum()
    {
        // Horse i+1 finishes in place arr[i]+1. If arr begins [2,0,1,...], horse 1 is third, horse
        // 2 is first (pnumNo1 = 2, numList[0] = 1) and horse 3 is second (pnumNo2 = 3).
        for (var i = 0; i < pnum.Length; i++)
        {
            pnum[i] = arr[i];
            numList[pnum[i]] = i;
            if (pnum[i] == 0){
			pnumNo1 = i+1;
			Debug.Log("第"+pnumNo1+"號馬為第1名");
			}
            if (pnum[i] == 1) { pnumNo2 = i + 1;}
            if (pnum[i] == 2) { pnumNo3 = i + 1;}
            if (pnum[i] == 3) { pnumNo4 = i + 1;}
            if (pnum[i] == 4) { pnumNo5 = i + 1;}
            if (pnum[i] == 5) { pnumNo6 = i + 1;}
            if (pnum[i] == 6) { pnumNo7 = i + 1;}
            if (pnum[i] == 7) { pnumNo8 = i + 1; }
        }
        // 顯示開獎結果
        rankNumHorse.text = (numList[0] + 1).ToString() + "," + (numList[1] + 1).ToString() + "," + (numList[2] + 1).ToString() + "," +
                            (numList[3] + 1).ToString() + "," + (numList[4] + 1).ToString() + "," + (numList[5] + 1).ToString() + "," +
                            (numList[6] + 1).ToString() + "," + (numList[7] + 1).ToString();
        // 紀錄開獎結果
        horseWinAllNumber.Add((int[])pnum.Clone());
        // Records the horse number for each place in this draw.
        horseWinScoreOne.Add((numList[0] + 1).ToString()); horseWinScoreTwo.Add((numList[1] + 1).ToString());
        horseWinScoreThree.Add((numList[2] + 1).ToString()); horseWinScoreFour.Add((numList[3] + 1).ToString());
        horseWinScoreFive.Add((numList[4] + 1).ToString()); horseWinScoreSix.Add((numList[5] + 1).ToString());
        horseWinScoreSeven.Add((numList[6] + 1).ToString()); horseWinScoreEight.Add((numList[7] + 1).ToString());
        // 只取最近五次開獎結果
        if (horseWinAllNumber.Count > 5) {
            horseWinAllNumber.RemoveAt(0);
            horseWinScoreOne.RemoveAt(0); horseWinScoreTwo.RemoveAt(0);
            horseWinScoreThree.RemoveAt(0); horseWinScoreFour.RemoveAt(0);
            horseWinScoreFive.RemoveAt(0); horseWinScoreSix.RemoveAt(0);
            horseWinScoreSeven.RemoveAt(0); horseWinScoreEight.RemoveAt(0);
        }
        // 顯示全部結果
        for (int i = 0; i < horseWinAllNumber.Count; i++) {
            // Logs each stored draw as 1-based place numbers per horse.
            string horse_show = "i = "+ i + "  horseWinAllNumber = ";
            int[] pastNum = (int[])horseWinAllNumber[i];
            for (int j = 0; j < pastNum.Length; j++) { horse_show += (pastNum[j] + 1).ToString()+" , "; }
            horse_show += "  horseWinAllNumber.Count = " + horseWinAllNumber.Count;
            Debug.Log(horse_show);
        }// for
        // Only the last pass, where i == Count-1, decides the result, and it joins every entry.
        // Entries "3","7","1" give "3,7,1". The cases stop at index 4, which matches the trimmed
        // size of five.
        for (int i = 0; i < horseWinScoreOne.Count; i++) {
            if (i == 0) { oneall = horseWinScoreOne[0].ToString(); }
            if (i == 1) { oneall = horseWinScoreOne[0].ToString() + "," + horseWinScoreOne[1].ToString(); }
            if (i == 2) { oneall = horseWinScoreOne[0].ToString() + "," + horseWinScoreOne[1].ToString() + "," + horseWinScoreOne[2].ToString(); }
            if (i == 3) { oneall = horseWinScoreOne[0].ToString() + "," + horseWinScoreOne[1].ToString() + "," + horseWinScoreOne[2].ToString() + "," + horseWinScoreOne[3].ToString(); }
            if (i == 4) { oneall = horseWinScoreOne[0].ToString() + "," + horseWinScoreOne[1].ToString() + "," + horseWinScoreOne[2].ToString() + "," + horseWinScoreOne[3].ToString() + "," + horseWinScoreOne[4].ToString(); }
        }// for
        // The same joining is repeated for places two through eight.
        for (int i = 0; i < horseWinScoreTwo.Count; i++) {
            if (i == 0) { twoall = horseWinScoreTwo[0].ToString(); }
            if (i == 1) { twoall = horseWinScoreTwo[0].ToString() + "," + horseWinScoreTwo[1].ToString(); }
            if (i == 2) { twoall = horseWinScoreTwo[0].ToString() + "," + horseWinScoreTwo[1].ToString() + "," + horseWinScoreTwo[2].ToString(); }
            if (i == 3) { twoall = horseWinScoreTwo[0].ToString() + "," + horseWinScoreTwo[1].ToString() + "," + horseWinScoreTwo[2].ToString() + "," + horseWinScoreTwo[3].ToString(); }
            if (i == 4) { twoall = horseWinScoreTwo[0].ToString() + "," + horseWinScoreTwo[1].ToString() + "," + horseWinScoreTwo[2].ToString() + "," + horseWinScoreTwo[3].ToString() + "," + horseWinScoreTwo[4].ToString(); }
        }// for
    	for (int i = 0; i < horseWinScoreThree.Count; i++) {
            if (i == 0) { threeall = horseWinScoreThree[0].ToString(); }
            if (i == 1) { threeall = horseWinScoreThree[0].ToString() + "," + horseWinScoreThree[1].ToString(); }
            if (i == 2) { threeall = horseWinScoreThree[0].ToString() + "," + horseWinScoreThree[1].ToString() + "," + horseWinScoreThree[2].ToString(); }
            if (i == 3) { threeall = horseWinScoreThree[0].ToString() + "," + horseWinScoreThree[1].ToString() + "," + horseWinScoreThree[2].ToString() + "," + horseWinScoreThree[3].ToString(); }
            if (i == 4) { threeall = horseWinScoreThree[0].ToString() + "," + horseWinScoreThree[1].ToString() + "," + horseWinScoreThree[2].ToString() + "," + horseWinScoreThree[3].ToString() + "," + horseWinScoreThree[4].ToString(); }
        }// for
        for (int i = 0; i < horseWinScoreFour.Count; i++) {
            if (i == 0) { fourall = horseWinScoreFour[0].ToString(); }
            if (i == 1) { fourall = horseWinScoreFour[0].ToString() + "," + horseWinScoreFour[1].ToString(); }
            if (i == 2) { fourall = horseWinScoreFour[0].ToString() + "," + horseWinScoreFour[1].ToString() + "," + horseWinScoreFour[2].ToString(); }
            if (i == 3) { fourall = horseWinScoreFour[0].ToString() + "," + horseWinScoreFour[1].ToString() + "," + horseWinScoreFour[2].ToString() + "," + horseWinScoreFour[3].ToString(); }
            if (i == 4) { fourall = horseWinScoreFour[0].ToString() + "," + horseWinScoreFour[1].ToString() + "," + horseWinScoreFour[2].ToString() + "," + horseWinScoreFour[3].ToString() + "," + horseWinScoreFour[4].ToString(); }
        }// for
        for (int i = 0; i < horseWinScoreFive.Count; i++) {
            if (i == 0) { fiveall = horseWinScoreFive[0].ToString(); }
            if (i == 1) { fiveall = horseWinScoreFive[0].ToString() + "," + horseWinScoreFive[1].ToString(); }
            if (i == 2) { fiveall = horseWinScoreFive[0].ToString() + "," + horseWinScoreFive[1].ToString() + "," + horseWinScoreFive[2].ToString(); }
            if (i == 3) { fiveall = horseWinScoreFive[0].ToString() + "," + horseWinScoreFive[1].ToString() + "," + horseWinScoreFive[2].ToString() + "," + horseWinScoreFive[3].ToString(); }
            if (i == 4) { fiveall = horseWinScoreFive[0].ToString() + "," + horseWinScoreFive[1].ToString() + "," + horseWinScoreFive[2].ToString() + "," + horseWinScoreFive[3].ToString() + "," + horseWinScoreFive[4].ToString(); }
        }// for
        for (int i = 0; i < horseWinScoreSix.Count; i++) {
            if (i == 0) { sixall = horseWinScoreSix[0].ToString(); }
            if (i == 1) { sixall = horseWinScoreSix[0].ToString() + "," + horseWinScoreSix[1].ToString(); }
            if (i == 2) { sixall = horseWinScoreSix[0].ToString() + "," + horseWinScoreSix[1].ToString() + "," + horseWinScoreSix[2].ToString(); }
            if (i == 3) { sixall = horseWinScoreSix[0].ToString() + "," + horseWinScoreSix[1].ToString() + "," + horseWinScoreSix[2].ToString() + "," + horseWinScoreSix[3].ToString(); }
            if (i == 4) { sixall = horseWinScoreSix[0].ToString() + "," + horseWinScoreSix[1].ToString() + "," + horseWinScoreSix[2].ToString() + "," + horseWinScoreSix[3].ToString() + "," + horseWinScoreSix[4].ToString(); }
        }// for
        for (int i = 0; i < horseWinScoreSeven.Count; i++) {
            if (i == 0) { sevenall = horseWinScoreSeven[0].ToString(); }
            if (i == 1) { sevenall = horseWinScoreSeven[0].ToString() + "," + horseWinScoreSeven[1].ToString(); }
            if (i == 2) { sevenall = horseWinScoreSeven[0].ToString() + "," + horseWinScoreSeven[1].ToString() + "," + horseWinScoreSeven[2].ToString(); }
            if (i == 3) { sevenall = horseWinScoreSeven[0].ToString() + "," + horseWinScoreSeven[1].ToString() + "," + horseWinScoreSeven[2].ToString() + "," + horseWinScoreSeven[3].ToString(); }
            if (i == 4) { sevenall = horseWinScoreSeven[0].ToString() + "," + horseWinScoreSeven[1].ToString() + "," + horseWinScoreSeven[2].ToString() + "," + horseWinScoreSeven[3].ToString() + "," + horseWinScoreSeven[4].ToString(); }
        }// for
        for (int i = 0; i < horseWinScoreEight.Count; i++) {
            if (i == 0) { eightall = horseWinScoreEight[0].ToString(); }
            if (i == 1) { eightall = horseWinScoreEight[0].ToString() + "," + horseWinScoreEight[1].ToString(); }
            if (i == 2) { eightall = horseWinScoreEight[0].ToString() + "," + horseWinScoreEight[1].ToString() + "," + horseWinScoreEight[2].ToString(); }
            if (i == 3) { eightall = horseWinScoreEight[0].ToString() + "," + horseWinScoreEight[1].ToString() + "," + horseWinScoreEight[2].ToString() + "," + horseWinScoreEight[3].ToString(); }
            if (i == 4) { eightall = horseWinScoreEight[0].ToString() + "," + horseWinScoreEight[1].ToString() + "," + horseWinScoreEight[2].ToString() + "," + horseWinScoreEight[3].ToString() + "," + horseWinScoreEight[4].ToString(); }
        }// for

        // Persists only oneall, the history of winners.
        hrSave();
    }// GiveNum()

    void sunscoreone() {

    }// sunscore

    private void on_battle_report(string error, JSONClass message) {
    }
//暫時金額狀態改變
    void ButtonClick(GameObject button)
    {
        // For the clicked cell, each denomination flag that is set adds its amount when the
        // remaining balance is at least that amount. Every check uses the balance from before this
        // click, because tempCoinAfterBet only changes in sumbet after the loop. With a balance of
        // 80 and bet50 selected, one click adds 50 and leaves 30, and a second click adds nothing.
        for (int i = 0; i < bet.Length; i++)
        {
            if (button == bet[i] && onclickbetbutton_script.bet5 && tempCoinAfterBet >= 5)
            {
                bet_int[i] += 5;
                bet_lable[i].text = bet_int[i].ToString();
            }
            if (button == bet[i] && onclickbetbutton_script.bet10 && tempCoinAfterBet >= 10)
            {
                bet_int[i] += 10;
                bet_lable[i].text = bet_int[i].ToString();
            }
            if (button == bet[i] && onclickbetbutton_script.bet50 && tempCoinAfterBet >= 50)
            {
                bet_int[i] += 50;
                bet_lable[i].text = bet_int[i].ToString();
            }
            if (button == bet[i] && onclickbetbutton_script.bet100 && tempCoinAfterBet >= 100)
            {
                bet_int[i] += 100;
                bet_lable[i].text = bet_int[i].ToString();
            }
            if (button == bet[i] && onclickbetbutton_script.bet500 && tempCoinAfterBet >= 500)
            {
                bet_int[i] += 500;
                bet_lable[i].text = bet_int[i].ToString();
            }
            // The _02, _03 and _04 flag groups repeat some amounts (100, 500, 1000, 2000) under
            // separate flags; each adds its amount the same way.
            if (button == bet[i] && onclickbetbutton_script.bet100_02 && tempCoinAfterBet >= 100)
            {
                bet_int[i] += 100;
                bet_lable[i].text = bet_int[i].ToString();
            }
            if (button == bet[i] && onclickbetbutton_script.bet300_02 && tempCoinAfterBet >= 300)
            {
                bet_int[i] += 300;
                bet_lable[i].text = bet_int[i].ToString();
            }
            if (button == bet[i] && onclickbetbutton_script.bet500_02 && tempCoinAfterBet >= 500)
            {
                bet_int[i] += 500;
                bet_lable[i].text = bet_int[i].ToString();
            }
            if (button == bet[i] && onclickbetbutton_script.bet750_02 && tempCoinAfterBet >= 750)
            {
                bet_int[i] += 750;
                bet_lable[i].text = bet_int[i].ToString();
            }
            if (button == bet[i] && onclickbetbutton_script.bet1000_02 && tempCoinAfterBet >= 1000)
            {
                bet_int[i] += 1000;
                bet_lable[i].text = bet_int[i].ToString();
            }
            if (button == bet[i] && onclickbetbutton_script.bet1000_03 && tempCoinAfterBet >= 1000)
            {
                bet_int[i] += 1000;
                bet_lable[i].text = bet_int[i].ToString();
            }
            if (button == bet[i] && onclickbetbutton_script.bet1250_03 && tempCoinAfterBet >= 1250)
            {
                bet_int[i] += 1250;
                bet_lable[i].text = bet_int[i].ToString();
            }
            if (button == bet[i] && onclickbetbutton_script.bet1500_03 && tempCoinAfterBet >= 1500)
            {
                bet_int[i] += 1500;
                bet_lable[i].text = bet_int[i].ToString();
            }
            if (button == bet[i] && onclickbetbutton_script.bet1750_03 && tempCoinAfterBet >= 1750)
            {
                bet_int[i] += 1750;
                bet_lable[i].text = bet_int[i].ToString();
            }
            if (button == bet[i] && onclickbetbutton_script.bet2000_03 && tempCoinAfterBet >= 2000)
            {
                bet_int[i] += 2000;
                bet_lable[i].text = bet_int[i].ToString();
            }
            if (button == bet[i] && onclickbetbutton_script.bet2000_04 && tempCoinAfterBet >= 2000)
            {
                bet_int[i] += 2000;
                bet_lable[i].text = bet_int[i].ToString();
            }
            if (button == bet[i] && onclickbetbutton_script.bet3000_04 && tempCoinAfterBet >= 3000)
            {
                bet_int[i] += 3000;
                bet_lable[i].text = bet_int[i].ToString();
            }
            if (button == bet[i] && onclickbetbutton_script.bet4000_04 && tempCoinAfterBet >= 4000)
            {
                bet_int[i] += 4000;
                bet_lable[i].text = bet_int[i].ToString();
            }
            if (button == bet[i] && onclickbetbutton_script.bet5000_04 && tempCoinAfterBet >= 5000)
            {
                bet_int[i] += 5000;
                bet_lable[i].text = bet_int[i].ToString();
            }
            if (button == bet[i] && onclickbetbutton_script.bet8000_04 && tempCoinAfterBet >= 8000)
            {
                bet_int[i] += 8000;
                bet_lable[i].text = bet_int[i].ToString();
            }
        }
        // sumbet runs first so the stake and balance are current, then sumwin reprices the payout.
        sumbet();
        sumwin();
    }//ButtonClick()
//字面上的
    void sumbet() {
        // Totals all 36 stakes and shows the total. With tempCoin 1000 and stakes of 100 and 50,
        // the total is 150 and the balance shown and stored is 850.
        int sum = 0;
        for (int i = 0; i < bet_int.Length; i++)
        {
            sum = sum + bet_int[i]; 
        }
        allbet_money_lable.text = sum.ToString();
        toGameServerBetTotalSum = sum;
        // The coin label shows the provisional balance while chips are placed; no coins leave
        // PxSave here.
        Acc_PlayInfo.instance.coinvalue.text = (tempCoin - (int)toGameServerBetTotalSum).ToString();
        tempCoinAfterBet =tempCoin- (int)toGameServerBetTotalSum;
    }

    /// <summary>
    /// Checks the current stake against tempCoin. If it fits, the totals and payout are refreshed;
    /// otherwise auto betting is switched off, its button image is updated, and every stake is
    /// cleared.
    /// </summary>
    public void autoOK()//是否超過
    {
        tempCoinAfterBet =tempCoin- (int)toGameServerBetTotalSum;
        if (tempCoinAfterBet >= 0)
        {
            sumbet();
            sumwin();
            Debug.Log("錢夠自動下注");
            Debug.Log("暫時金額顯示 = " + tempCoinAfterBet + "   ,  暫時存放 下注金額 = " + (int)toGameServerBetTotalSum);
        }
        else
        {
             // The balance is restored to the full tempCoin, and clearScore also zeroes the stake
             // total.
             tempCoinAfterBet = tempCoin;
            toGameServerBetTotalSum = 0;
            Debug.Log("錢不夠自動下注");
            Debug.Log("暫時金額顯示 = " + tempCoinAfterBet + "   ,  暫時存放 下注金額 = " + (int)toGameServerBetTotalSum);
            State.instance.autoBet = false;
            AutoBetButton.instance.changePic();
            clearScore();
        }
    }//autoOK()

//開獎結果
    public void sumwin() {
        // shorter and longer only order the winning pair for the log message.
        int shorter=0;//比較小的
        int longer=0;//比較大的
        if(pnumNo1<pnumNo2)
        {
            shorter=pnumNo1;
            longer=pnumNo2;
        }
        else
        {
            shorter=pnumNo2;
            longer=pnumNo1;
        }
        // Needs pnumNo1 and pnumNo2 set by GiveNum as two different horses. With a 3-5 finish, mm
        // is bet_int[2] and nn is bet_int[22].
        mm = bet_int[MapUse[pnumNo1][0]];
        nn = bet_int[MapUse[pnumNo1][pnumNo2]];
        Debug.Log("Win組合:"+shorter+"-"+longer+"   押中中奬號碼的押注金額:"+nn+",注碼賠率="+_betOdds[MapUse[pnumNo1][pnumNo2]]+"  中奬金額="+(nn*_betOdds[MapUse[pnumNo1][pnumNo2]]));
        Debug.Log("Win組合:" + pnumNo1 + "   押中中奬號碼的押注金額:" + mm + ",注碼賠率=" + _betOdds[MapUse[pnumNo1][0]] + "  中奬金額=" + (mm * _betOdds[MapUse[pnumNo1][0]]));
        // Each payout is stake times odds, so it includes the stake. A stake of 100 at 2.5 plus 50
        // at 4.0 gives 250 + 200 = 450.
        oddsMoney01 = mm * _betOdds[MapUse[pnumNo1][0]];
        oddsMoney02 = nn * _betOdds[MapUse[pnumNo1][pnumNo2]];
        oddsMoneySum = oddsMoney01 + oddsMoney02;
        // The format "0" rounds the payout to a whole number for display only.
        allwin_lable.text = oddsMoneySum.ToString("0");
        // Keeps the two odds used, so they can be read after pricing.
        oddsOne = _betOdds[MapUse[pnumNo1][0]];
        oddsTwo = _betOdds[MapUse[pnumNo1][pnumNo2]];
    }

    public void updateWinCoin() {
        // Net equals the payout minus the total stake. A stake of 150 with a payout of 450 gives
        // 300, and a payout of 0 gives -150.
        oddsMoneyWin = oddsMoneySum - toGameServerBetTotalSum;
        Debug.Log(oddsMoneyWin + "===============DDDDDDDDDDDDDDDDDEEEEEEEEEEEEEEEEEEEEEEBBBBBBBBBBBBBBBBUUUUUUUUUUUUUUGGGGGGGGGGGGGGGG");
        // The earn request sends the net truncated toward zero by the int cast; OnCoinEarned
        // handles the reply.
        ZallaDexLogin.GameServer.statsQuery(
            new ZallaDexLogin.StatsQuery(ZallaDexLogin.StatsAction.earn, "coin", (int)oddsMoneyWin),
            OnCoinEarned
        );
    }

    void OnCoinEarned(string error, string messagee)
    {
        // The local balance changes only when the server call reports no error.
        if (error == null)
        {

            // Re-reads oddsMoneyWin when the reply arrives rather than using a value captured when
            // the request was sent.
            PxSave.earnCurrency(InGameCurrency.coin, (int)oddsMoneyWin);
        }//if
    }//OnCoinEarned

    public void BetUiTotal(string error, string messagee, InGameCurrency field, int val)
    {
        // Callback for a currency update: errors and every field other than BetTotal are ignored.
        if (error == null)
        {
            if (field == InGameCurrency.BetTotal)
            {
                // Stores val through PxSave, shows it as the current bet total, and shows the
                // saved running total in betUI_bettotal.
                PxSave.Bettotal(val);
                allbet_money_lable.text = val.ToString();
                betUI_bettotal.text = PxSave.instance.betTotal.ToString();
            }//if == 3
            else
            {
                //不是betTotal就忽略
            }//else
        }//if == null
    }//BetUiTotal


    void hrSave() {
        // The key string includes " = " literally, and hrLoad reads the same key.
        PlayerPrefs.SetString("oneall = ", oneall);
    }// hrSave() 存檔

    public void hrLoad() {
        // Reads the saved winner history for the log only.
        Debug.Log("Load oneall =  " + PlayerPrefs.GetString("oneall = "));
    }// hrLoad() 讀檔
}
