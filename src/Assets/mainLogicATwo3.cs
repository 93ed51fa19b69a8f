/*
 * Runs one betting round against a remote draw server. Update counts `timer` down to the next
 * draw, locks input in the last ten seconds, and when the timer expires it restarts it and polls
 * the server again. Stakes are staged on the `all` buttons and moved out of `kickStart.mainMoney`
 * into `betMoneyTarget`. `showList` turns them into comma lists, and `ticketInfAPI` and then
 * `sendInfoAPI` post the ticket, print it and keep its number in PlayerPrefs under "balladvBet" so
 * `deleteticket` can cancel it later. `lastfiveAPI` reads recent draws, sets `resultNum` and
 * rebuilds the timer from the latest draw time. On the first poll it restores state; on later
 * polls it starts the kick animation and the `animresult` highlight sweep that stops on
 * `resultNum`. Sequential request loops wait on the shared `taskdone` flag, which the request
 * coroutines set when they finish.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Networking;
using UnityEngine.EventSystems;

using System.Diagnostics;
using UnityEngine.SceneManagement;

/// <summary>
/// Start dereferences many of these public references (camAnim, lastTransaction, IDtext, the
/// dropdowns and the result objects) without null checks, so they must all be assigned before the
/// scene runs.
/// </summary>
public class mainLogicATwo3 : MonoBehaviour
{
    public static int camAnimDet;
    public footballAdvanceBet advBet;
    public kickStart kickstart;
    public Animator camAnim;

    public print3 Print;
    public TMP_InputField ticketNumfield;
    public Transform indiParent;

    public AudioSource tickSound;
    public Animator takeMoneyAnim;

    /// <summary>
    /// Seconds left until the next draw. Update decrements it unless timeBool is set, `lastfiveAPI`
    /// recomputes it from server time, and it restarts at 300 whenever it drops below zero.
    /// </summary>
    public double timer;

    /// <summary>
    /// When true, Update stops counting down. `lastfiveAPI` sets it once the next draw falls after
    /// the daily cutoff, and `loadOtherGame` then allows leaving the scene even though saveBet is
    /// disabled.
    /// </summary>
    private bool timeBool;
    public TMP_Dropdown month;

    public TMP_Dropdown day;
    public TMP_Dropdown year;
    public TMP_Dropdown timeSelect;

    public bool familytree;

    public string ticketNumprint;
    public string drawtimetext;
    public string drawidText;
    /// <summary>
    /// Value of the currently selected chip; only the chip methods near the end of the class write
    /// it.
    /// </summary>
    public float chipMoney;
    public float refundTarget;
    public float coinCancelTarget;
    /// <summary>
    /// Total stake staged this round, already subtracted from `kickStart.mainMoney`.
    /// `cancelBetOpti` returns it to the balance, while `cancelbetClear` only zeroes it, because
    /// after a ticket is accepted the server balance is used instead.
    /// </summary>
    public float betMoneyTarget;
    public TextMeshProUGUI timetext;
    public TextMeshProUGUI instructions;
    public TextMeshProUGUI result;

    public TextMeshProUGUI mainMoneyText;
    public TextMeshProUGUI betText;
    public TextMeshProUGUI lastTransaction;
    public TextMeshProUGUI nextDrawTime;
    public TextMeshProUGUI IDtext;
    public TextMeshProUGUI label;
    public TextMeshProUGUI dateClear;
    public TextMeshProUGUI multText;
    public TextMeshProUGUI ticketScanText;

    public Button previousbetButton;
    public Button exitButton;
    public Button deleteButton;

    public Button saveBet;
    public GameObject touchDisable;
    public GameObject disableAll;
    public GameObject takeGlow;
    public GameObject disableGlowObj;
    public GameObject reprintObj;
    public GameObject indiObj;
    public GameObject deleteTicket;
    public GameObject lowBalance;
    public GameObject advancePrompt;
    public GameObject multObj;

    /// <summary>
    /// Zero-based month dropdown values that get 31 day entries. Month value 1 gets 29 entries and
    /// every other month gets 30, as built in `dayAdjust` and `openResults`.
    /// </summary>
    public List<int> dayContain = new List<int>();

    public List<string> results = new List<string>();

    public buttonHoldATwo3[] all;
    public multipleSelection[] multTexts;

    public GameObject[] highlights;
    /// <summary>
    /// Index into `all` of the button touched last; `cancelSpecificBet` refunds only that button.
    /// </summary>
    public int lastButtonPress;
    public int highNum;
    public int timeCount;
    /// <summary>
    /// Winning number of the latest draw, made by removing commas from the server string and
    /// parsing the rest. It indexes both `kickstart.endPos` and `buttonHighlights`, so it has to be
    /// valid for both arrays.
    /// </summary>
    public int resultNum;
    /// <summary>
    /// Clock minute at which a round was last handled. Comparing it with `datevalue2.Minute` tells
    /// `lastfiveAPI` and `wheelFix` whether a new round has started.
    /// </summary>
    public int localRoundCount;
    public int lastcolorcount;
    public bool moveMade;
    public bool nextRound;
    /// <summary>
    /// True from Start until the first successful `lastfiveAPI`, which then restores the screen
    /// instead of playing the draw animation.
    /// </summary>
    public bool firstFrame = false;
    /// <summary>
    /// Set to true when the timer expires, so the following poll plays the normal animation. If it
    /// is still false at poll time, `lastfiveAPI` calls `wheelFix` to catch up on a draw already in
    /// progress.
    /// </summary>
    public bool perfectRound;
    public bool submitBet = false;
    /// <summary>
    /// Latch that makes the "Bet Time Over" block in Update run once per round. `winCheck`,
    /// `sendInfoAPI` and `takebuttonAPI` clear it.
    /// </summary>
    public bool oneTime;
    public bool colorButton = false;
    /// <summary>
    /// Winnings of the latest draw, rounded to a whole number; `takebuttonAPI` sends it as the
    /// amount to collect.
    /// </summary>
    public float remMoney;
    public colorButtonsTwelveNums3[] colorButtonsone;
    public DateTime datevalue2;
    public allval allVal;

    public GameObject[] chipHighlights;
    public Sprite[] resultIm;
    /// <summary>
    /// History lines of the form "drawtime  result", filled by `lastfiveAPI` for as many entries as
    /// the array holds.
    /// </summary>
    public string[] splitArray;
    public infoAB3 abinfo;
    private int randTwo;
    public float betDouble;
    private Color colorthree = new Color(255, 255, 255, 0);
    public string datetime3;
    /// <summary>
    /// DrawID of the latest result; `sendInfoAPI` posts this value plus one as the draw a new
    /// ticket belongs to.
    /// </summary>
    public string currentdrawid;
    public string imeii;
    /// <summary>
    /// Filled with drawtime1 using `splitArray.Length` as the bound, so it must be at least as long
    /// as `splitArray`.
    /// </summary>
    public string[] timetexts;
    /// <summary>
    /// Index of the highlight `animresult` lights next; it runs from 0 to 11 and then wraps.
    /// </summary>
    private int buttonGlownum;
    public Transform passer;

    /// <summary>
    /// Handshake between coroutines: a caller sets it false, starts a request, and yields until
    /// `sendInfoAPI` or `cancelBetAPI` sets it true again.
    /// </summary>
    private bool taskdone;
    /// <summary>
    /// Ticket number length plus three, for a three-character prefix on scanned input. `scanAuto`
    /// compares against it, and the scanner's character limit is set from it.
    /// </summary>
    public int ticketNumLength;
    /// <summary>
    /// Full draw time of the latest result. `nextDrawTime` shows it plus 15 minutes, and
    /// `deleteTicketAdvance` measures ticket age from it.
    /// </summary>
    public DateTime dateValue5;
    /// <summary>
    /// Position in `advBet.selectedTimes` used by the next `sendInfoAPI` call. It is incremented
    /// per advance ticket and reset by `advanceEnum` after the batch.
    /// </summary>
    private int advanceIndex;
    /// <summary>
    /// Ticket numbers accepted in the current submission, each followed by a comma. `advanceEnum`
    /// stores the list in PlayerPrefs once every advance ticket is done.
    /// </summary>
    private string advBetDelete;

    public Image[] buttonHighlights;

    /// <summary>
    /// Set when the timer expires, so the next poll calls `abinfo.results` at most once, and only
    /// if the clock minute has changed since the last round.
    /// </summary>
    private bool oneDice;
    public string wintype;
    public void Start()
    {
        allVal = GameObject.Find("allVal").GetComponent<allval>();


        imeii = SystemInfo.deviceUniqueIdentifier;

        // A stored last ticket number longer than four characters is restored to the screen, and
        // the expected scan length is derived from it as in `ticketInfAPI`.
        if (allVal.lasttwelveNums.Length > 4)
        {
            ticketNumLength = allVal.lasttwelveNums.Length + 3;
            ticketNumprint = allVal.lasttwelveNums;
            lastTransaction.text = ticketNumprint;
        }



        // Build index 1 plays the login transition; any other scene plays the settled camera pose.
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            camAnim.Play("loginTransition");
        }
        else
        {
            camAnim.Play("camAfter");
        }



        loginID.sceneBack = 4;


        // Marks the first poll so `lastfiveAPI` restores state and skips the draw animation.
        firstFrame = true;
        IDtext.text = loginID.logedId;


        nextRound = true;

        // Selects the 5 chip as the default stake.
        fiveCoins();
        // Base address that every request below appends an endpoint name to, so it must end with a
        // slash.
        loginID.serverUrl = ("http://api.example/Home/");
        // The two requests run at the same time and can finish in either order. `lastfiveAPI`
        // redraws the balance text from whatever `kickStart.mainMoney` holds when it finishes.
        StartCoroutine(balanceAPI());
        StartCoroutine(lastfiveAPI());

    }
    /// <summary>
    /// The scene to load is the name of the GameObject of the clicked button. Loading is allowed
    /// only while no submission is in flight (saveBet interactable) or after the daily cutoff
    /// (timeBool).
    /// </summary>
    public void loadOtherGame()
    {
        if (saveBet.interactable == true)
        {

            SceneManager.LoadScene(EventSystem.current.currentSelectedGameObject.name);


        }
        else
        {
            if (timeBool == true)
            {
                SceneManager.LoadScene(EventSystem.current.currentSelectedGameObject.name);
            }
        }
    }

    /// <summary>
    /// Starts an external process from a fixed absolute path; Process.Start throws if no file
    /// exists there.
    /// </summary>
    public void externalEXE()
    {

        Process newProc = new Process
        {
            StartInfo = { FileName = @"E:/EA Sports Cricket 2007/Game/Cricket07.exe" }
        };
        newProc.Start();
    }

    public void reportScene()
    {
        SceneManager.LoadScene(1);
    }

    void Update()
    {

        if (timeBool == false)
        {
            timer -= Time.deltaTime;
        }

        // Formats the timer as two-digit minutes and seconds. For example, 125.7 seconds gives 2
        // minutes 5 seconds, shown as "02:05", and 727 seconds shows as "12:07". Hours are not
        // displayed.
        TimeSpan time = TimeSpan.FromSeconds(timer);

        if (time.Minutes > 9)
        {

            timetext.text = time.Minutes.ToString() + ":" + time.Seconds.ToString();
            if (time.Seconds < 10)
            {
                timetext.text = time.Minutes.ToString() + ":0" + time.Seconds.ToString();
            }
        }
        else
        {
            timetext.text = "0" + time.Minutes.ToString() + ":" + time.Seconds.ToString();
            if (time.Seconds < 10)
            {
                timetext.text = "0" + time.Minutes.ToString() + ":0" + time.Seconds.ToString();
            }


        }



        // F6 submits and F7 cancels the staged bet. Both need more than 11 seconds left and no
        // submission in flight.
        if (Input.GetKeyDown(KeyCode.F6))
        {

            if (timer > 11)
            {
                if (saveBet.interactable == true)
                {
                    showList();
                }

            }

        }

        if (Input.GetKeyDown(KeyCode.F7))
        {

            if (timer > 11)
            {
                if (saveBet.interactable == true)
                {
                    cancelBetOpti();
                }

            }
        }

        // Input stays blocked on every frame in the last ten seconds. The block below runs once
        // per round: it locks the buttons and refunds any stake that was staged but not submitted.
        if (timer < 10)
        {
            touchDisable.SetActive(true);

            if (oneTime == false)
            {
                EventSystem.current.SetSelectedGameObject(null);
                deleteButton.interactable = false;

                exitButton.interactable = false;
                nextRound = true;
                UnityEngine.Debug.Log("oneTime");
               instructions.text = "Bet Time Over";
                oneFunc();


                previousbetButton.interactable = false;
                // A positive `betMoneyTarget` while saveBet is still interactable means the stake
                // was deducted but never sent, so `cancelBetOpti` returns it.
                if (betMoneyTarget > 0)
                {
                    UnityEngine.Debug.Log("ran?????");
                    if (saveBet.interactable == true)
                    {
                        cancelBetOpti();
                    }

                }
            }

        }
        // On expiry the timer restarts at 300 seconds, and the polls started here then overwrite
        // it with the real time left. Setting `perfectRound` makes that poll take the normal
        // animation path instead of `wheelFix`.
        if (timer < 0)
        {
            timeCount = 0;
            highNum = 0;
            timer = 300;
            perfectRound = true;
            camAnim.Play("camAnim");
            oneDice = true;
            StartCoroutine(lastfiveAPI());
            StartCoroutine(balanceAPI());
        }
    }
    private IEnumerator delayCall()
    {


        // Waits ten seconds before refreshing results and balance.
        yield return new WaitForSeconds(10);
        StartCoroutine(lastfiveAPI());
        StartCoroutine(balanceAPI());

    }
    public void disableGlow()
    {


        disableGlowObj.SetActive(false);
        previousbetButton.gameObject.SetActive(false);

        instructions.text = "You can either make Bet or Press Bet Ok button";

    }
    /// <summary>
    /// Toggles `familytree` and sets every multiple-selection input to the opposite state: locked
    /// while the flag is on, editable while it is off.
    /// </summary>
    public void family()
    {
        familytree = !familytree;

        if (familytree == true)
        {
            for (int x = 0; x < multTexts.Length; x++)
            {
                multTexts[x].tmpIn.interactable = false;

            }


        }
        else
        {
            for (int x = 0; x < multTexts.Length; x++)
            {
                multTexts[x].tmpIn.interactable = true;

            }
        }
    }
    /// <summary>
    /// Acts only when the field holds exactly `ticketNumLength` characters and the third character
    /// of `abinfo.scanNum` is F or f. For example, "12F345" passes "345" to `abinfo.scanfunc`.
    /// </summary>
    public void scanAuto()
    {
        if (ticketNumfield.text.Length == ticketNumLength)
        {
            if (abinfo.scanNum.text.Length > 2)
            {
                if (abinfo.scanNum.text[2].ToString() == "F" || abinfo.scanNum.text[2].ToString() == "f")
                {

                    string specificTicket = abinfo.scanNum.text.Substring(3);

                    abinfo.scanfunc(specificTicket);
                }
            }
        }
    }
    public void oneFunc()
    {
        UnityEngine.Debug.Log("oneFunc");
        oneTime = true;
    }

    /// <summary>
    /// Builds three comma-terminated lists, one entry per bet button, and copies each stake into
    /// `previousMoney` so `previousBet` can repeat it. With buttons named "0" and "1" holding 2 and
    /// 0, the lists are numbers "0,1,", quantities "10,0," and points "1,1,".
    /// </summary>
    public void showList()
    {
       

        string numbers = null;
        string quantities = null;
        string points = null;
        // A count of zero advance times is treated as 1, so the check below depends only on
        // whether any stake is staged.
        int advBetCount = 1;
        advBetCount = advBet.selectedTimes.Count;
        if (advBetCount == 0)
        {
            advBetCount = 1;
        }

        if ((betMoneyTarget * advBetCount) > 0)
        {



            for (int x = 0; x < all.Length; x++)
            {
                all[x].previousMoney = all[x].Money;
                numbers = numbers + (all[x]).name.ToString() + ",";
                // Each quantity is the button's Money multiplied by 5.
                quantities = quantities + ((all[x].Money) * 5).ToString() + ",";
                points = points + "1" + ",";

                // Disabling saveBet marks a submission as in flight; F6, F7, `exit` and
                // `loadOtherGame` all check it before acting.
                saveBet.interactable = false;

            }
            UnityEngine.Debug.Log(numbers);
            UnityEngine.Debug.Log(quantities);
            submitBet = true;
            touchDisable.SetActive(true);
            if (advBet.selectedTimes.Count > 0)
            {
                // The stored ticket list is emptied before sending, so `deleteticket` cannot
                // target a ticket from an earlier submission.
                PlayerPrefs.SetString("balladvBet", null);
                advBetDelete = "";
                    touchDisable.SetActive(true);
                
                
                    advanceBetSend(numbers, quantities, points);
                
              
            }
            else
            {
                PlayerPrefs.SetString("balladvBet", null);
                advBetDelete = "";
             
                StartCoroutine(ticketInfAPI(numbers, quantities, points));
            }
        }
       
    }
    /// <summary>
    /// Advance tickets need 3 seconds per selected draw inside the time left before the 10-second
    /// lock. For example, 4 times need 12 &lt; timer − 10, so timer must exceed 22. Otherwise the
    /// prompt is shown and the stake is refunded.
    /// </summary>
    void advanceBetSend(string numbers,string quantities,string points)
    {

      
            if ((advBet.selectedTimes.Count * 3) < (timer - 10))
            {
                StartCoroutine(advanceEnum(numbers, quantities, points));

            }
            else
            {
                //not enough minutes
                advancePrompt.SetActive(true);
                cancelBetOpti();
                saveBet.interactable = true;
                touchDisable.SetActive(false);

            }

      

    }
    /// <summary>
    /// Sends one ticket per selected advance time, one after another, waiting on `taskdone` between
    /// them; each `ticketInfAPI` chains to `sendInfoAPI`, which sets the flag. On a network error
    /// the request coroutines load scene 0 instead of setting the flag.
    /// </summary>
    private IEnumerator advanceEnum(string numbers, string quantities, string points)
    {
        for (int x = 0; x < advBet.selectedTimes.Count; x++)
        {
            taskdone = false;
            StartCoroutine(ticketInfAPI(numbers, quantities, points));
            while (taskdone == false)
            {
                yield return null;
            }

        }

        //restore back ticket
        
        PlayerPrefs.SetString("balladvBet", advBetDelete);

        deleteButton.interactable = true;
        saveBet.interactable = true;
        touchDisable.SetActive(false);

        // Resets the index so the next batch starts at the first selected time. `cancelbetClear`
        // zeroes the stake without a refund because the server has already charged the tickets.
        advanceIndex = 0;
        cancelbetClear();
    }
    public void exit()
    {
        if (saveBet.interactable == true)
        {
            SceneManager.LoadScene(2);
        }
    }

    /// <summary>
    /// Called once a draw is shown. A win shows the amount and blocks input until `takeMoney` is
    /// used. A loss clears the staged stake without a refund and offers a repeat of the previous
    /// bet. Both paths reset the round latches and restore the 5 chip.
    /// </summary>
    public void winCheck()
    {

        UnityEngine.Debug.Log("firstFrame");
        disableGlowObj.SetActive(true);
        disableAll.SetActive(false);
        abinfo.results();
        submitBet = false;
        previousbetButton.interactable = false;
        previousbetButton.gameObject.SetActive(true);
        result.text = remMoney.ToString();
        if (remMoney > 0)
        {
            instructions.text = "Congratulations!!! You Win ";
            result.text = remMoney.ToString();
            takeGlow.SetActive(true);
            takeMoneyAnim.Play("takeMoneyHighlight");
            tickSound.Stop();
            
                UnityEngine.Debug.Log("win");
                touchDisable.SetActive(true);
                nextRound = false;
            
        }
        else
        {
            UnityEngine.Debug.Log("lose");

            touchDisable.SetActive(false);
            previousbetButton.interactable = true;
            // With nothing staged there is no previous bet to offer, so the repeat button is
            // hidden.
            if (betMoneyTarget == 0)
            {
                previousbetButton.gameObject.SetActive(false);
            }
            cancelbetClear();
            instructions.text = "Game Over. Press PreBetOK Button or Make Bet.";


        }
        if (remMoney > 0)
        {

            takeMoneyAnim.Play("takeMoneyHighlight");
           
        }
        oneTime = false;
        perfectRound = false;
        fiveCoins();
    }

    /// <summary>
    /// Clears every staged stake and returns `betMoneyTarget` to the balance. It leaves
    /// `previousMoney` intact, so `previousBet` still works afterwards.
    /// </summary>
    public void cancelBetOpti()
    {
        for (int mm = 0; mm < multTexts.Length; mm++)
        {
            multTexts[mm].tmpIn.text = "";
        }
        for (int x = 0; x < all.Length; x++)
        {
            all[x].inputField.text = "";
            all[x].Money = 0;
            all[x].thisVal = 0;
            all[x].middleMoney = 0;
        }

        advBet.clearAll();
        kickStart.mainMoney = kickStart.mainMoney + betMoneyTarget;
        betMoneyTarget = 0;
        mainMoneyText.text = kickStart.mainMoney.ToString("f0");
        betDouble = 0;

        betText.text = betDouble.ToString();
    }

    /// <summary>
    /// Zeroes staged stakes, multiple-selection amounts and the advance selection without touching
    /// the balance. It is used after the server accepted a ticket or a round ended.
    /// </summary>
    public void cancelbetClear()
    {
        for(int mm=0;mm< multTexts.Length; mm++)
        {
            multTexts[mm].money = 0;
            multTexts[mm].tmpIn.text = "";

        }
        for (int x = 0; x < all.Length; x++)
        {
            all[x].inputField.text = "";
            all[x].Money = 0;
            all[x].thisVal = 0;
            all[x].middleMoney = 0;

        }
        betMoneyTarget = 0;
        betDouble = 0;

        betText.text = betDouble.ToString("f0");
        advBet.clearAll();


    }

    public void takeMoney()
    {
       
            StartCoroutine(takebuttonAPI());
        
    }
    [System.Serializable]
    public class balanceclass
    {
        public float BALANCE_POINTS;

    }


    /// <summary>
    /// JsonUtility cannot parse a top-level JSON array, so the request coroutines wrap array
    /// responses as {"api_result": ...} before deserialising into these wrapper classes. Field
    /// names must match the JSON keys exactly.
    /// </summary>
    [System.Serializable]
    public class balanceclassArray
    {

        public balanceclass[] api_result;

    }

    /// <summary>
    /// One draw record. Only the first element, the latest draw, drives timer, result and winnings;
    /// the remaining elements feed the history arrays.
    /// </summary>
    [System.Serializable]
    public class lastfive
    {
        public string ID;
        public string last12records;
        public string result;
        public string drawtime;
        public string drawtime1;
        public float winner;
        public string ServerTime;
        public int ticketcount;
        public string DrawID;
        public string drawtimeFULL;
        public string WINTYPE;
    }

    [System.Serializable]
    public class lastfiveObj
    {
        public lastfive[] api_result;
    }


    /// <summary>
    /// The ticket-number response is a single object, so `ticketInfAPI` parses it directly without
    /// wrapping.
    /// </summary>
    [System.Serializable]
    public class ticketNum
    {

        public string TicketNumber;
    }

    [System.Serializable]
    public class resultInfo
    {
        public float Balance;

        public string Status;
    }






    [System.Serializable]
    public class takeButtonclass
    {
        public bool Result;
        public string PlayerID;
        public float WINAMOUNT;

    }

    [System.Serializable]
    public class takeallTargetObj
    {
        public takeButtonclass[] gettakepoints_Result;
    }
    [System.Serializable]
    public class cancelBetclass
    {
        public string Message;
        public float Balance;

    }
    [System.Serializable]
    public class cancelbetarray
    {
        public cancelBetclass[] api_result;
    }

    [System.Serializable]
    public class claimPoints
    {
        public string Status;
        public float Balance;
    }

    [System.Serializable]
    public class claimpointsArray
    {
        public claimPoints[] Get_ClaimDetails_Result;
    }

    [System.Serializable]
    public class resultApi
    {
        public string result;
        public string drawtimeFULL;
        public string drawtime;
        public string STATUS;
        public string NARRATION;
        public string number;
        public int winningpoints;
    }

    [System.Serializable]
    public class resultsApi
    {
        public resultApi[] api_result;
    }

    /// <summary>
    /// Catches up on a draw already in progress by starting the sweep part-way. A later timer gives
    /// a smaller `timeCount`, which means more sweep steps before the stop test begins after step
    /// 30. For example, timer 297 starts at 17. Below 294, when the clock minute has moved more
    /// than five from `localRoundCount`, the sweep is skipped and results are shown directly.
    /// </summary>
    public void wheelFix()
    {
        UnityEngine.Debug.Log("wheelFix");
        if (timer > 298)
        {



            timeCount = 10;
            animresult();
        }
        else if (timer > 296)
        {

            timeCount = 17;
            animresult();
        }
        else if (timer > 295)
        {

            timeCount = 25;
            animresult();
        }
        else if (timer > 294)
        {
            timeCount = 29;
            animresult();
        }
       

        else if (timer<294 && Mathf.Abs(datevalue2.Minute - localRoundCount)>5)
        {

            UnityEngine.Debug.Log(datevalue2.Minute);
            UnityEngine.Debug.Log("areYouHere");
            exitButton.interactable = true;
            deleteButton.interactable = false;


             UnityEngine.Debug.Log(localRoundCount);
             touchDisable.SetActive(false);
            localRoundCount = datevalue2.Minute;

            abinfo.results();

        }


    }




    /// <summary>
    /// Refunds only the stake on the last touched button, and only when `moveMade` says a stake was
    /// placed. A colour-button bet is cancelled through that button's own `cancelbalance`.
    /// </summary>
    public void cancelSpecificBet()
    {
        if (moveMade == true)
        {
            UnityEngine.Debug.Log(lastButtonPress);
            kickStart.mainMoney = kickStart.mainMoney + all[lastButtonPress].Money;
            betMoneyTarget = betMoneyTarget - all[lastButtonPress].Money;
            mainMoneyText.text = kickStart.mainMoney.ToString("f0");
            betDouble = betDouble - all[lastButtonPress].Money;

            betText.text = betDouble.ToString();
            all[lastButtonPress].inputField.text = "";
            all[lastButtonPress].Money = 0;
            all[lastButtonPress].thisVal = 0;
            all[lastButtonPress].previousMoney = 0;
            all[lastButtonPress].middleMoney = 0;
        }


        if (colorButton == true)
        {
            UnityEngine.Debug.Log("happ");
            colorButtonsone[lastcolorcount].cancelbalance();
        }
        colorButton = false;
        moveMade = false;
    }

    public void Reprint()
    {

        reprintObj.SetActive(true);

        Print.reprint();



    }
    /// <summary>
    /// All or nothing: the previous stakes are restored only if the balance covers their total. For
    /// example, with a balance of 100 and previous stakes of 60 and 50, nothing is restored, but
    /// the button is still hidden. Restored amounts are added to anything already staged.
    /// </summary>
    public void previousBet()
    {

        disableGlow();
        float valAdd = 0;
        for (int x = 0; x < all.Length; x++)
        {
            valAdd = valAdd + all[x].previousMoney;

        }
        if ((kickStart.mainMoney - valAdd) >= 0)
        {
            for (int x = 0; x < all.Length; x++)
            {
                all[x].Money = all[x].previousMoney;
                all[x].thisVal = all[x].Money;
                kickStart.mainMoney = kickStart.mainMoney - all[x].previousMoney;
                all[x].middleMoney = all[x].previousMoney;
                betMoneyTarget = betMoneyTarget + (all[x].previousMoney);
                betDouble = betDouble + (all[x].previousMoney);
                all[x].inputField.text = all[x].Money.ToString();
            }
        }

        mainMoneyText.text = (kickStart.mainMoney).ToString();
        betText.text = (betMoneyTarget).ToString();
        previousbetButton.gameObject.SetActive(false);
        instructions.text = "You can either make Bet or Press Bet Ok button";
    }

    /// <summary>
    /// A comma in the stored value marks a batch of advance tickets, which is cancelled one by one.
    /// A single ticket uses the newest file in the print history folder as its PDF. That folder
    /// needs at least one file, because info[0] is read.
    /// </summary>
    public void deleteticket()
    {
        UnityEngine.Debug.Log(PlayerPrefs.GetString("balladvBet"));
        if (PlayerPrefs.GetString("balladvBet").Contains(","))
        {

           

            touchDisable.SetActive(true);

            StartCoroutine(deleteTicketAdvance());
        }
        else
        {
            var dir = new DirectoryInfo(Application.dataPath + "/printHistory/footBall/");

            FileInfo[] info = dir.GetFiles().OrderByDescending(p => p.CreationTime).ToArray();

            
      
            Print.path = info[0].DirectoryName + "/" + info[0].Name;




            // Passing true makes `cancelBetAPI` also clear the stored ticket and unlock input.
            StartCoroutine(cancelBetAPI(PlayerPrefs.GetString("balladvBet"),true));

        }




    }

    /// <summary>
    /// Splits the stored list on commas. A list like "T1001,T1002," ends with an empty entry, which
    /// the length check skips. For each ticket it picks the printed file whose name starts with the
    /// ticket number; First throws if no such file exists.
    /// </summary>
    private IEnumerator deleteTicketAdvance()
    {
        UnityEngine.Debug.Log(PlayerPrefs.GetString("balladvBet"));
        string[] deleteTicketArray = PlayerPrefs.GetString("balladvBet").Split(char.Parse(","), System.StringSplitOptions.None);

        var dir = new DirectoryInfo(Application.dataPath + "/printHistory/footBall/");

        FileInfo[] info = dir.GetFiles().OrderByDescending(p => p.CreationTime).ToArray();

        for (int x = 0; x < deleteTicketArray.Length; x++)
        {

            if (x < info.Length)
            {
                Print.path = info.First(p => p.Name.StartsWith(deleteTicketArray[x])).FullName;
            }


            //chance to break
            if (deleteTicketArray[x].Length > 3)
            {

                // A cancel is sent only when the newest printed file was created less than 15
                // minutes after the latest draw time in `dateValue5`.
                if ((info[0].CreationTime - dateValue5).TotalMinutes < 15)
                {
                    taskdone = false;
           
                    StartCoroutine(cancelBetAPI(deleteTicketArray[x],false));
                }
            }
            // Waits for `cancelBetAPI` to set `taskdone`, so cancellations run one at a time.
            while (taskdone == false)
            {
                yield return null;
            }

        }

        PlayerPrefs.SetString("balladvBet", null);
        deleteButton.interactable = false;
        touchDisable.SetActive(false);





    }

    /// <summary>
    /// Balance request with a 4-second timeout. On error it only records the network message; on
    /// success the first element's BALANCE_POINTS replaces the local balance.
    /// </summary>
    private IEnumerator balanceAPI()
    {
        balanceclassArray balanceclassobj = new balanceclassArray();
        UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "GetSP_GET_POINT_BALANCE/?username=" + loginID.logedId);
        UnityEngine.Debug.Log(loginID.serverUrl + "GetSP_GET_POINT_BALANCE/?username=" + loginID.logedId);
        www.timeout = 4;
        yield return www.SendWebRequest();
        UnityEngine.Debug.Log(www.downloadHandler.text);
        string validationdata0 = "{" + "\"api_result\":" + (www.downloadHandler.text) + "}";
        UnityEngine.Debug.Log(validationdata0);

        if (www.error != null)
        {

            loginID.networkError = "Slow Connection Detected";
            UnityEngine.Debug.Log("Error" + www.error);
            
        }
        else
        {
            kickStart.mainMoney = JsonUtility.FromJson<balanceclassArray>(validationdata0).api_result[0].BALANCE_POINTS;
            UnityEngine.Debug.Log(kickStart.mainMoney);
            mainMoneyText.text = kickStart.mainMoney.ToString("f0");
        }
    }


    /// <summary>
    /// Main round sync; any network error returns to scene 0. On success it reads the latest draw,
    /// points the ball at `endPos[resultNum]`, rebuilds the history arrays and recomputes the
    /// timer. The first poll restores state; later polls start the camera and kick animations.
    /// </summary>
    public System.Collections.IEnumerator lastfiveAPI()
    {

        lastfiveObj lastfiveobj = new lastfiveObj();

        UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "Fun_sp_lastresult/?RETAILERID=" + loginID.logedId);
        UnityEngine.Debug.Log(loginID.serverUrl + "Fun_sp_lastresult/?RETAILERID=" + loginID.logedId);
        www.timeout = 4;

        yield return www.SendWebRequest();

        string validationdata0 = "{" + "\"api_result\":" + (www.downloadHandler.text) + "}";
        UnityEngine.Debug.Log(validationdata0);
        if (www.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            UnityEngine.Debug.Log("Error" + www.error);

            

            SceneManager.LoadScene(0);


        }
        else
        {
            lastfiveobj = JsonUtility.FromJson<lastfiveObj>(validationdata0);
            UnityEngine.Debug.Log(www.downloadHandler.text);

            if (PlayerPrefs.GetString("balladvBet") == "")
            {
                deleteButton.interactable = false;
            }
            mainMoneyText.text = (kickStart.mainMoney).ToString("f0");
            wintype = lastfiveobj.api_result[0].WINTYPE;
            currentdrawid = lastfiveobj.api_result[0].DrawID;
            drawidText = lastfiveobj.api_result[0].DrawID;
            drawtimetext = lastfiveobj.api_result[0].drawtime;
            string numSplit = lastfiveobj.api_result[0].result;
            // For example, a result of "0,7" becomes "07" and parses to 7.
            numSplit = numSplit.Replace(",", "");
            string otherNumberDraw = lastfiveobj.api_result[0].drawtime;
            resultNum = int.Parse(numSplit);
            remMoney = Mathf.Round(lastfiveobj.api_result[0].winner);
            dateValue5 = DateTime.Parse(lastfiveobj.api_result[0].drawtimeFULL);
            kickstart.ball.target = kickstart.endPos[resultNum];
            nextDrawTime.text = dateValue5.AddMinutes(15).ToString("h:mm");
            for (int x = 0; x < lastfiveobj.api_result.Length; x++)
            {
                if (x < splitArray.Length)
                {

                    otherNumberDraw = lastfiveobj.api_result[x].drawtime;
                    string NumbSplit = lastfiveobj.api_result[x].result;
                    NumbSplit = NumbSplit.Replace(",", "");
                    splitArray[x] = otherNumberDraw + "  " + NumbSplit;
                }
            }

            for (int x = 0; x < lastfiveobj.api_result.Length; x++)
            {
                if (x < splitArray.Length)
                {

                    timetexts[x] = lastfiveobj.api_result[x].drawtime1;
                }
            }
            // `datevalue2` still holds the previous poll's time here, because it is refreshed just
            // below, so this compares the last handled round with the previous poll.
            if (localRoundCount != datevalue2.Minute && firstFrame == false && oneDice == true)
            {
                UnityEngine.Debug.Log("f");

                abinfo.results();
                oneDice = false;
            }

            datevalue2 = System.DateTime.Now;

            DateTime date4 = DateTime.Parse(lastfiveobj.api_result[0].drawtimeFULL);
            datetime3 = date4.AddMinutes(15).ToString("HH:mm");
            UnityEngine.Debug.Log(date4);




            UnityEngine.Debug.Log(remMoney);
            // The next draw is 15 minutes after the latest one. For example, a draw at 10:30:00
            // polled at 10:41:20 gives 220 seconds.
            timer = (date4.AddMinutes(15) - datevalue2).TotalSeconds;

            // Compares only the time of day of the next draw. Past the cutoff the timer freezes at
            // 300 and betting is disabled.
            TimeSpan time2AM = TimeSpan.Parse("21:45");
            TimeSpan time2 = TimeSpan.Parse(date4.AddMinutes(15).ToString("HH:mm"));
            UnityEngine.Debug.Log(date4);
            if (time2 > time2AM)
            {
                timer = 300;
                timeBool = true;
                saveBet.interactable = false;
                touchDisable.SetActive(false);

            }

            disableAll.SetActive(false);
           
            
            UnityEngine.Debug.Log(firstFrame);
            if (firstFrame == true)
            {
                UnityEngine.Debug.Log("yes?");
                abinfo.results();

                // A ticketcount of 1 is shown as an accepted bet, with input blocked, until the
                // draw completes.
                if (lastfiveobj.api_result[0].ticketcount == 1)
                {
                    submitBet = true;
                    UnityEngine.Debug.Log("what");
                    instructions.text = "Your Bet has been Accepted";
                    touchDisable.SetActive(true);
                }
                else
                {

                    localRoundCount = datevalue2.Minute;
                    perfectRound = false;

                }

                firstFrame = false;


            }
            else
            {
                UnityEngine.Debug.Log(firstFrame);
                camAnim.Play("camAnim");

                // The kick starts two seconds after the camera animation begins.
                StartCoroutine(kickStartEnum());
                if (perfectRound == false)
                {
                    UnityEngine.Debug.Log(perfectRound);


                    wheelFix();

                }

                // Clears `oneDice` once a new minute is reached, so the deferred `abinfo.results`
                // call in the check above is not made again.
                if(localRoundCount != datevalue2.Minute)
                {
                    oneDice = false;
                }

                localRoundCount = datevalue2.Minute;
            }

        }
    }
   
    private IEnumerator kickStartEnum()
    {
        yield return new WaitForSeconds(2);

        kickstart.kickMainFunc();
       

    }


    /// <summary>
    /// Asks the server for a new ticket number, sets the scanner's character limit to its length
    /// plus three, then chains to `sendInfoAPI` with the same lists.
    /// </summary>
    private IEnumerator ticketInfAPI(string numbers, string quantities, string points)
    {
       

        ticketNum ticketnumobj = new ticketNum();
        UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "SaveTicket_Generatenew2/?username=" + loginID.logedId + "&usercode=" + loginID.logedId);
        UnityEngine.Debug.Log(loginID.serverUrl + "SaveTicket_Generatenew2/?username=" + loginID.logedId + "&usercode=" + loginID.logedId);

        yield return www.SendWebRequest();

        UnityEngine.Debug.Log(www.downloadHandler.text);

        if (www.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            UnityEngine.Debug.Log("Error" + www.error);

            

            SceneManager.LoadScene(0);


        }
        else
        {
        ticketnumobj = JsonUtility.FromJson<ticketNum>(www.downloadHandler.text);
        ticketNumprint = ticketnumobj.TicketNumber;
        ticketNumLength = ticketNumprint.Length + 3;
        abinfo.scanNum.characterLimit = ticketNumLength;

        UnityEngine.Debug.Log(ticketnumobj.TicketNumber);

            StartCoroutine(sendInfoAPI(numbers, ticketnumobj.TicketNumber, quantities, points));

        }
    }

 


    /// <summary>
    /// Posts one ticket for the next advance time, or for the next draw's HH:mm in `datetime3`.
    /// Every ticket, advance ones included, gets draw id `currentdrawid` + 1, and both totals are
    /// `betMoneyTarget`.
    /// </summary>
    private IEnumerator sendInfoAPI(string numbers, string ticketNumber, string quantities, string points)

    {
        string drawTime="";
        if (advBet.selectedTimes.Count > 0)
        {
            drawTime = DateTime.Parse(advBet.selectedTimes[advanceIndex]).ToString("HH:mm");


            UnityEngine.Debug.Log(advBet.selectedTimes[advanceIndex]);
            UnityEngine.Debug.Log(drawTime);
            UnityEngine.Debug.Log(advBet);

            advanceIndex++;
        }
        else
        {
            drawTime = datetime3;
        }
        resultInfo resultinfoobj = new resultInfo();
        WWWForm form = new WWWForm();
        // `currentdrawid` must already hold a numeric DrawID from `lastfiveAPI`, or the parse
        // throws.
        int nextDrawId = int.Parse(currentdrawid);
        nextDrawId = nextDrawId + 1;
        form.AddField("drawtime", drawTime);
        form.AddField("drawid", nextDrawId.ToString());
        form.AddField("retailerid", loginID.logedId);
        form.AddField("ticketnumber", ticketNumber);
        form.AddField("totalqty", (betMoneyTarget).ToString());
        form.AddField("totalpoints", (betMoneyTarget).ToString());
        form.AddField("number", numbers);
        form.AddField("qty", quantities);
        form.AddField("point", points);
        form.AddField("numbers1", numbers);
        form.AddField("setnames", points);
        form.AddField("IMEIno", imeii);
        UnityEngine.Debug.Log(datetime3);
        UnityEngine.Debug.Log(imeii);
        UnityEngine.Debug.Log(ticketNumber);
        UnityEngine.Debug.Log(nextDrawId);
        UnityEngine.Debug.Log(quantities);
        UnityEngine.Debug.Log(numbers);
        UnityEngine.Debug.Log(points);
        UnityWebRequest www = UnityWebRequest.Post(loginID.serverUrl + "SaveTicket_advance10/", form);
        yield return www.SendWebRequest();
        UnityEngine.Debug.Log(www.downloadHandler.text);
        if (www.error != null)
        {

            UnityEngine.Debug.Log("Error" + www.error);
            SceneManager.LoadScene(0);
        }
        else
        {
            oneTime = false;
            resultinfoobj = JsonUtility.FromJson<resultInfo>(www.downloadHandler.text);
            if (www.error != null)
            {
                UnityEngine.Debug.Log("Error" + www.error);
                loginID.networkError = "Slow Connection Detected";
                SceneManager.LoadScene(0);

            }
            else if (resultinfoobj.Status != "False")
            {
                    Print.GenerateFile(drawTime);

                    colorButton = false;
                    moveMade = false;
                    lastTransaction.text = ticketNumber;
                    advBetDelete = advBetDelete + ticketNumber + ",";


                    allVal.lasttwelveNums = ticketNumber + "";

                    deleteButton.interactable = true;
                instructions.text = " Your Bet has been Accepted";
                // A single ticket finishes the submission here. For advance tickets `advanceEnum`
                // stores the list and unlocks the screen after the last one.
                if (advBet.selectedTimes.Count == 0)
                {


                    PlayerPrefs.SetString("balladvBet", ticketNumber);

                    


                    saveBet.interactable = true;
                    cancelbetClear();
                    advBet.clearAll();
                    kickStart.mainMoney = resultinfoobj.Balance;
                    mainMoneyText.text = kickStart.mainMoney.ToString();




                    touchDisable.SetActive(false);
                }
                kickStart.mainMoney = resultinfoobj.Balance;
                mainMoneyText.text = kickStart.mainMoney.ToString();

                UnityEngine.Debug.Log(resultinfoobj.Balance);
            }
            else
            {

                    lastTransaction.text = "Ticket Not Saved";
                    if (advBet.selectedTimes.Count == 0)
                    {
                        saveBet.interactable = true;
                        touchDisable.SetActive(false);
                    }
                }

                // Set after both an accepted and a rejected ticket, so `advanceEnum` moves on
                // either way.
                taskdone = true;
            }

    }



    private IEnumerator takebuttonAPI()
    {


        takeallTargetObj takealltargetbjobj = new takeallTargetObj();
        // Sends the rounded winnings as the amount to collect. The response body is not parsed;
        // only the error state is checked.
        UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "gettakepoints?PlayerID=" + loginID.logedId + "&amount=" + remMoney.ToString());
        UnityEngine.Debug.Log(loginID.serverUrl + "TakeAmount?PlayerID=" + loginID.logedId + "&amount=" + remMoney.ToString());
        yield return www.SendWebRequest();
        UnityEngine.Debug.Log(www.downloadHandler.text);

        if (www.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            UnityEngine.Debug.Log("Error" + www.error);
            SceneManager.LoadScene(0);
            yield break;
        }
        takeMoneyAnim.Play("New State");
        UnityEngine.Debug.Log("multiple?");
        // Refunds any staged stake, resets the round UI, and polls again so the display matches
        // the server.
        cancelBetOpti();
        disableGlow();
        nextRound = true;
        result.text = "0";
        previousbetButton.interactable = true;
        oneTime = false;
        betMoneyTarget = 0;
        tickSound.Play();
        touchDisable.SetActive(false);
        submitBet = false;
        StartCoroutine(lastfiveAPI());
        // Input stays blocked if the collection finishes during the final ten seconds.
        if (timer < 10)
        {


            touchDisable.SetActive(true);


        }
        previousbetButton.gameObject.SetActive(true);
       

    }



    //cancelTicket

    private IEnumerator cancelBetAPI(string ticNum, bool delOne)
    {

        // The ticket number travels in the drawid query parameter. A response Message containing
        // "over" is treated as a refusal and changes nothing.
        cancelbetarray cancelbetarrayobj = new cancelbetarray();

        UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "Fun_delete_last_ticket/?retailerid=" + loginID.logedId + "&drawid=" + ticNum);
        UnityEngine.Debug.Log(loginID.serverUrl + "Fun_delete_last_ticket/?retailerid=" + loginID.logedId + "&drawid=" + ticNum);
        yield return www.SendWebRequest();
        string validationdata0 = "{" + "\"api_result\":" + (www.downloadHandler.text) + "}";
        UnityEngine.Debug.Log(validationdata0);
        cancelbetarrayobj = www.error != null ? null : JsonUtility.FromJson<cancelbetarray>(validationdata0);

        if (www.error != null)
        {
            UnityEngine.Debug.Log("Error" + www.error);




        }
        else if (!cancelbetarrayobj.api_result[0].Message.Contains("over"))
        {
            var dirfile = Print.path;
            // Renames the printed file by cutting its last four characters, the ".pdf", and
            // appending "  deleted.pdf". File.Move throws if a file with the new name already
            // exists.
            var oldpath = dirfile.Substring(0, dirfile.Length - 4);

            var newpath = oldpath +"  deleted.pdf";

            File.Move(dirfile,newpath);


            deleteTicket.SetActive(true);
            kickStart.mainMoney = (cancelbetarrayobj.api_result[0].Balance);
            mainMoneyText.text = kickStart.mainMoney.ToString("f0");

            deleteButton.interactable = false;
            submitBet = false;
            taskdone = true;
            if (delOne == true)
            {
                deleteButton.interactable = false;
                touchDisable.SetActive(false);
                PlayerPrefs.SetString("balladvBet", null);
            }

        }
        // Set on every path, errors included, so `deleteTicketAdvance` never waits on a finished
        // request.
        taskdone = true;

    }

    /// <summary>
    /// Claims only when `abinfo` flagged the scanned ticket as a winner; otherwise it just clears
    /// the scan field.
    /// </summary>
    public void claimPointsFunc()
    {
        if (abinfo.youWin == true)
        {
            StartCoroutine(claimPointsApi());
            abinfo.youWin = false;
        }
        else
        {
            abinfo.scanNum.text = "";
        }


    }
    private IEnumerator claimPointsApi()
    {
        claimpointsArray claimpointsobj = new claimpointsArray();
        // Removes the three-character prefix of the scanned value, so the field needs at least
        // three characters.
        UnityEngine.Debug.Log(loginID.serverUrl + "Fun_sp_update_ticket_desktop/?winval=" + ticketNumfield.text.Substring(3) + "&retailerid=" + loginID.logedId);
        UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "Fun_sp_update_ticket_desktop/?winval=" + ticketNumfield.text.Substring(3) + "&retailerid=" + loginID.logedId);
        yield return www.SendWebRequest();
        string validationdata0 = "{" + "\"Get_ClaimDetails_Result\":" + (www.downloadHandler.text) + "}";
        UnityEngine.Debug.Log(www.downloadHandler.text);

        if (www.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            UnityEngine.Debug.Log("Error" + www.error);
            SceneManager.LoadScene(0);
            yield break;
        }
        kickStart.mainMoney = JsonUtility.FromJson<claimpointsArray>(validationdata0).Get_ClaimDetails_Result[0].Balance;

        mainMoneyText.text = kickStart.mainMoney.ToString();

        abinfo.scanNum.text = "";

    }

    public void dateChange()
    {
        StartCoroutine(otherResultsFunc());

    }




    /// <summary>
    /// Rebuilds the day list for the chosen month and re-applies the previous day index. Month
    /// value 1 gets "01".."29", months in `dayContain` get 31 entries, and the rest get 30. The
    /// zero padding matches the two-digit day the results query expects.
    /// </summary>
    public void dayAdjust()
    {
        var dayin = day.value;
        if (month.value == 1)
        {
            day.ClearOptions();
            for (int x = 1; x < 30; x++)
            {
                if (x < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + x.ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData(x.ToString()));
                }

            }
            day.value = dayin;
        }
        else if (dayContain.Contains(month.value))
        {
            day.ClearOptions();
            for (int x = 1; x < 32; x++)
            {
                if (x < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + x.ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData(x.ToString()));
                }

            }
            day.value = dayin;
        }
        else
        {
            day.ClearOptions();
            for (int x = 1; x < 31; x++)
            {
                if (x < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + x.ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData(x.ToString()));
                }

            }
            day.value = dayin;

        }

    }

    /// <summary>
    /// Moves the pickers to today, rebuilds the day list for the current month, and loads that
    /// day's results. When the day index is 0 the label is set to "1" directly.
    /// </summary>
    public void openResults()
    {
        month.value = System.DateTime.Now.Month - 1;
        if (dayContain.Contains(month.value))
        {
            day.ClearOptions();
            for (int x = 1; x < 32; x++)
            {
                if (x < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + x.ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData(x.ToString()));
                }

            }
        }
        else
        {
            day.options.Clear();
            for (int x = 1; x < (month.value == 1 ? 30 : 31); x++)
            {
                if (x < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + x.ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData(x.ToString()));
                }

            }

        }
        day.value = DateTime.Now.Day - 1;
        if (day.value == 0)
        {
            label.text = "1";
        }

        StartCoroutine(otherResultsFunc());



    }


    private IEnumerator otherResultsFunc()
    {
        resultsApi resultsobj = new resultsApi();
        // The year option supplies two digits after a fixed "20", giving a query date of the form
        // 20YY-MM-DD built from the dropdown texts.
        UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text+"-" + month.options[month.value].text + "-" + day.options[day.value].text);
        UnityEngine.Debug.Log(loginID.serverUrl + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        yield return www.SendWebRequest();
        var validationdata0 = "{" + "\"api_result\":" + (www.downloadHandler.text) + "}";

        if (www.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            UnityEngine.Debug.Log("Error" + www.error);

            

            SceneManager.LoadScene(0);
        }

        else
        {
            resultsobj = JsonUtility.FromJson<resultsApi>(validationdata0);
            dateClear.text = "20" + year.options[year.value].text + " - " + month.options[month.value].text + " - " + day.options[day.value].text;
            

            
                    // Old rows are destroyed before new ones are created, so the list shows only
                    // the chosen day.
                    foreach (Transform child in indiParent)
                    {

                        Destroy((child).gameObject);
                    }


                    for (int x = 0; x < resultsobj.api_result.Length; x++)
                    {
                        //instantiate

                        var clone = Instantiate(indiObj, indiParent);
                        indiResultsSepOne infoinst = clone.GetComponent<indiResultsSepOne>();
                        // Shows the draw time and characters 4–5 of the result string, so each
                        // result needs at least six characters.
                        infoinst.nums.text = resultsobj.api_result[x].drawtime + "        " + resultsobj.api_result[x].result.Substring(4,2);

                    }



        }
    }



    /// <summary>
    /// Each chip method sets the chip value, hides every chip highlight, shows the one for that
    /// chip and moves the passer marker onto it. `chipHighlights` needs at least seven entries.
    /// </summary>
    public void hundredCoins()
    {
        chipMoney = 100;

        for (int x = 0; x < chipHighlights.Length; x++)
        {
            chipHighlights[x].gameObject.SetActive(false);
        }
        chipHighlights[3].gameObject.SetActive(true);
        passer.transform.position = chipHighlights[3].transform.position;
    }
    public void thousandCoins()
    {
        chipMoney = 1000;
        for (int x = 0; x < chipHighlights.Length; x++)
        {
            chipHighlights[x].gameObject.SetActive(false);
        }
        chipHighlights[5].gameObject.SetActive(true);
        passer.transform.position = chipHighlights[5].transform.position;
    }

    public void fiveHundredCoins()
    {
        chipMoney = 500;
        for (int x = 0; x < chipHighlights.Length; x++)
        {
            chipHighlights[x].gameObject.SetActive(false);
        }
        chipHighlights[4].gameObject.SetActive(true);
        passer.transform.position = chipHighlights[4].transform.position;
    }

    public void tenCoins()
    {
        chipMoney = 10;
        for (int x = 0; x < chipHighlights.Length; x++)
        {
            chipHighlights[x].gameObject.SetActive(false);
        }
        chipHighlights[1].gameObject.SetActive(true);
        passer.transform.position = chipHighlights[1].transform.position;
    }

    public void oneCoins()
    {

        chipMoney = 1;
        for (int x = 0; x < chipHighlights.Length; x++)
        {
            chipHighlights[x].gameObject.SetActive(false);
        }
        chipHighlights[0].gameObject.SetActive(true);
        passer.transform.position = chipHighlights[0].transform.position;
    }

    public void fiveThousandCoins()
    {
        chipMoney = 5000;
        for (int x = 0; x < chipHighlights.Length; x++)
        {
            chipHighlights[x].gameObject.SetActive(false);
        }
        chipHighlights[6].gameObject.SetActive(true);
        passer.transform.position = chipHighlights[6].transform.position;
    }

    /// <summary>
    /// Uses highlight 0, the same one `oneCoins` shows.
    /// </summary>
    public void fiveCoins()
    {

        chipMoney = 5;
        for (int x = 0; x < chipHighlights.Length; x++)
        {
            chipHighlights[x].gameObject.SetActive(false);
        }
        chipHighlights[0].gameObject.SetActive(true);
        passer.transform.position = chipHighlights[0].transform.position;
    }

    public void fifityCoins()
    {
        chipMoney = 50;
        for (int x = 0; x < chipHighlights.Length; x++)
        {
            chipHighlights[x].gameObject.SetActive(false);
        }
        chipHighlights[2].gameObject.SetActive(true);
        passer.transform.position = chipHighlights[2].transform.position;
    }
    /// <summary>
    /// Each call lights the next of the 12 highlights, turns off the previous one, and reschedules
    /// itself after 0.1 s through Invoke, which finds the method by its name string. After step 30
    /// it stops once the lit index equals `resultNum`, so `resultNum` must lie in 0–11 for the
    /// sweep to end.
    /// </summary>
    public void animresult()
    {
        timeCount++;


        // After index 11 the sweep wraps: highlight 11 is turned off and counting restarts at 0.
        if (buttonGlownum > 11)
        {
            buttonHighlights[11].gameObject.SetActive(false);
            buttonGlownum = 0;
        }
        if (timeCount <= 30)
        {
            if (buttonGlownum > 1)
            {
                buttonHighlights[buttonGlownum - 1].gameObject.SetActive(false);
            }
            else if (buttonGlownum == 1)
            {
                
                buttonHighlights[0].gameObject.SetActive(false);
            }
           
            randTwo = UnityEngine.Random.Range(0, 10);

            buttonHighlights[buttonGlownum].gameObject.SetActive(true);
        }


        // Starting from zero, call 31 lights index 6, because 30 mod 12 is 6. A `resultNum` of 9
        // therefore stops the sweep on call 34.
        if (timeCount > 30)
        {
            if (buttonGlownum > 1)
            {
                buttonHighlights[buttonGlownum - 1].gameObject.SetActive(false);
            }
            else if (buttonGlownum == 1)
            {
                
                buttonHighlights[0].gameObject.SetActive(false);
            }
            buttonHighlights[buttonGlownum].gameObject.SetActive(true);

            if (buttonGlownum == resultNum)
            {
                deleteButton.interactable = false;
                buttonHighlights[resultNum].gameObject.SetActive(true);
                UnityEngine.Debug.Log(resultNum);
                abinfo.results();



                disableGlowObj.SetActive(true);
                touchDisable.SetActive(false);
                exitButton.interactable = true;
                perfectRound = false;
                cancelbetClear();

                // Returning before the Invoke below ends the sweep; without this return it would
                // continue forever.
                return;

            }
        }


        buttonGlownum = buttonGlownum + 1;

        Invoke("animresult", 0.1f);


    }


}
