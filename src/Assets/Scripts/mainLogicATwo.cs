/*
 * Runs one timed betting screen from a countdown that follows the server's draw time. It covers
 * placing and submitting stakes, the result animation, collecting winnings, deleting tickets and a
 * date-wise results list. Start fetches the balance and the latest results; lastfiveAPI computes
 * the timer from server time. Update counts the timer down, locks input below 10 seconds, and at
 * zero resets it, starts animresult and fetches again. A bet flows showList → ticketInfAPI (new
 * ticket number) → sendInfoAPI (posts the bet); advanceEnum repeats this per selected draw time
 * and waits on the shared taskdone flag. kickStart.mainMoney holds the balance, betMoneyTarget the
 * stake, and PlayerPrefs "cardadvBet" the ticket numbers used for deletion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;


/// <summary>
/// MonoBehaviour whose public methods are called from scene buttons and whose coroutines do all
/// server calls through loginID.serverUrl.
/// </summary>
public class mainLogicATwo : MonoBehaviour
{
    public cardGameAdvance advBet;
    public Transform indiParent;
    public print Print;
    public TextMeshProUGUI timetext, instructions, result, mainMoneyText, betText, lastTransaction, nextDrawTime, label, nameText, dateClear, multText, ticketScanText;
    public Button takeButton, previousbetButton, exitButton, deleteButton, resultButton, saveBet;
    public GameObject touchDisable, disableAll, takeGlow, disableGlowObj, reprintObj, indiObj, lowBalance, deleteTicket, advancePrompt, multObj;
    public blinkAtwo2[] glowImage;
    /// <summary>
    /// lastButtonPress indexes all[] for cancelSpecificBet. timeCount counts animresult ticks.
    /// resultNum indexes resultIm, glowImage and buttonHighlights. localRoundCount holds the
    /// server-time minute from the last sync.
    /// </summary>
    [HideInInspector] public int lastButtonPress, highNum, timeCount, resultNum, localRoundCount;
    /// <summary>
    /// oneTime makes the under-10-seconds block in Update run once per round, and is reset after a
    /// result, an accepted ticket or a collect. perfectRound marks that Update itself saw the timer
    /// pass zero, so the next sync skips wheelFix.
    /// </summary>
    [HideInInspector] public bool moveMade, nextRound, firstFrame, perfectRound, submitBet, oneTime;
    public buttonHolldInputField[] all;
    public multHoldatwo[] atwoMult;
    public Animator takeMoneyAnim;
    /// <summary>
    /// Seconds left until the current draw, set from the server difference in lastfiveAPI and set
    /// to 900 locally when it passes zero.
    /// </summary>
    public double timer;
    public TMP_InputField ticketNumfield;
    /// <summary>
    /// Winnings of the last draw, rounded in lastfiveAPI and sent as the amount in takebuttonAPI.
    /// </summary>
    [HideInInspector] public float remMoney;
    public allval allVal;
    public TMP_Dropdown month, day, year, timeSelect;
    /// <summary>
    /// True when the current draw time is later than 21:45. It stops the countdown and lets
    /// loadOtherGame change scene even while saveBet is not interactable.
    /// </summary>
    private bool timeBool;
    /// <summary>
    /// JsonUtility only fills [Serializable] classes with public fields whose names match the JSON
    /// keys, and it cannot read a top-level array. So each response is read as an object wrapping
    /// an array field, and every coroutine uses element [0].
    /// </summary>
    [System.Serializable]
    public class balanceclass
    {
        public float BALANCE_POINTS;
    }
    [System.Serializable]
    public class balanceclassArray
    {
        public balanceclass[] api_result;
    }
    /// <summary>
    /// One row of the latest-results response. RESULT may contain commas, which are removed before
    /// int.Parse. CURRENTDRAWTIME and ServerTime are parsed with DateTime.Parse to derive the
    /// timer.
    /// </summary>
    [System.Serializable]
    public class lastfive
    {
        public string ID;
        public string last12records;
        public string RESULT;
        public string drawtime;
        public string drawtime1;
        public string ServerTime;
        public int ticketcount;
        public string DrawID;
        public string CURRENTDRAWID;
        public string CURRENTDRAWTIME;
        public string WINTYPE;
        public float winner;
    }
    [System.Serializable]
    public class lastfiveObj
    {
        public lastfive[] api_result;
    }
  
    [System.Serializable]
    public class ticketNum
    {
        public string Ticket_Number;
    }
    /// <summary>
    /// The field name must equal the response key exactly, or JsonUtility leaves the array null and
    /// indexing [0] throws.
    /// </summary>
    [System.Serializable]
    public class ticketNumarray
    {
        public ticketNum[] SaveTicket_Generatenew2_result;
    }

    [System.Serializable]
    public class resultInfo
    {       
        public float Balance;
        public string Status;
    }
    /// <summary>
    /// Response of the bet post; any Status other than "False" counts as accepted, and Balance
    /// replaces the local balance.
    /// </summary>
    [System.Serializable]
    public class resultsInfo
    {
        public resultInfo[] api_result;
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
    /// <summary>
    /// Response of the ticket delete; a Message containing "over" is treated as refused.
    /// </summary>
    [System.Serializable]
    public class cancelbetarray
    {
        public cancelBetclass[] api_result;
    }
    [System.Serializable]
    public class claimPoints
    {
        public string Status;
        public float BALANCE_POINTS;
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
    public GameObject[] highlights;
    public Image resultImage;
    private Color colorthree = new Color(255, 255, 255, 0);
    public int resultCode;
    /// <summary>
    /// Zero-based month indices that receive 31 day options in dayAdjust and openResults; index 1
    /// gets 29 in dayAdjust and every other month gets 30.
    /// </summary>
    public List<int> dayContain = new List<int>();
    public GameObject[] chipHighlights;
    public Sprite[] resultIm;
    /// <summary>
    /// Latest results as digit strings, filled only up to this array's own length; timetexts is
    /// filled under the same bound.
    /// </summary>
    public string[] splitArray;
    public infoAB abinfo;
    private bool taskdone;
    /// <summary>
    /// randTwo remembers the last random highlight so the next animresult tick can switch it off.
    /// advanceIndex is the position in advBet.selectedTimes that sendInfoAPI uses next; advanceEnum
    /// resets it to 0.
    /// </summary>
    private int randTwo, advanceIndex;
    public string datetime3, currentdrawid;
    public string imeii;
    public string ticketNumprint, drawtimetext, drawidText;
    /// <summary>
    /// Comma-terminated list of ticket numbers accepted during one advance bet, e.g. two tickets
    /// give "A,B,"; advanceEnum stores it under "cardadvBet".
    /// </summary>
    private string advBetDelete;
    public string[] timetexts;
    /// <summary>
    /// betMoneyTarget is the total stake already taken from kickStart.mainMoney this round.
    /// betDouble is the displayed copy that cancelSpecificBet and previousBet keep in step with it.
    /// </summary>
    public float chipMoney, refundTarget, coinCancelTarget, betMoneyTarget, betDouble;
    public Image[] buttonHighlights;
    /// <summary>
    /// datevalue2 is the server time and dateValue5 the current draw time, both from the last
    /// lastfiveAPI response.
    /// </summary>
    public DateTime datevalue2;
    public DateTime dateValue5;
    public void Start()
    {
        // Sent with every bet as the IMEIno form field.
        imeii = SystemInfo.deviceUniqueIdentifier;
        Application.targetFrameRate = 50;
        // firstFrame lets the first lastfiveAPI response restore a pending ticket or win instead
        // of calling wheelFix.
        firstFrame = true;
        nextRound = true;        
        nameText.text = loginID.logedId;
        allVal = GameObject.Find("allVal").GetComponent<allval>();
        // Restores the last ticket number. The expected scan length is three more than the ticket,
        // because scanned text carries a three-character prefix (see scanAuto); a 10-character
        // ticket gives 13.
        if (allVal.lasta2b2.Length > 4)
        {
            ticketNumLength = allVal.lasta2b2.Length+3;
            ticketNumprint = allVal.lasta2b2;
            lastTransaction.text = ticketNumprint;
        }
        loginID.sceneBack = 5;
        // Starts with the 5 chip selected.
        fiveCoins();
        loginID.serverUrl = "http://game-api.example/Home/";
        // Both requests run concurrently; the countdown only becomes meaningful once lastfiveAPI
        // has set timer.
        StartCoroutine(balanceAPI());
        StartCoroutine(lastfiveAPI());

    }
    /// <summary>
    /// Loads the scene named after the clicked button, but only while no bet is in flight (saveBet
    /// interactable) or after the daily cutoff.
    /// </summary>
    public void loadOtherGame()
    {
        if (saveBet.interactable == true)
        {
            SceneManager.LoadScene(EventSystem.current.currentSelectedGameObject.name);
        }
        else
        {
            if (timeBool)
            {
                SceneManager.LoadScene(EventSystem.current.currentSelectedGameObject.name);
            }
        }
    }
    public void Reprint()
    {
        reprintObj.SetActive(true);
        Print.reprint();
        
    }
    /// <summary>
    /// Starts a separate executable from a fixed absolute path.
    /// </summary>
    public void externalEXE()
    {
        System.Diagnostics.Process p = new System.Diagnostics.Process();
        p.StartInfo.FileName = "E:/EA Sports Cricket 2007/Game/Cricket07.exe";
        p.Start();
    }
    public void reportScene()
    {
        SceneManager.LoadScene(1);
    }
    void Update()
    {
        // F6 submits and F7 clears stakes. Both work only when no request is pending and more than
        // 11 seconds remain, i.e. before the 10-second lock.
        if (Input.GetKeyDown(KeyCode.F6))
        {
            if (saveBet.interactable==true)
            {
                if (timer>11)
                {
                    showList();
                }
            }

        }
        if (Input.GetKeyDown(KeyCode.F7))
        {
            if (saveBet.interactable == true)
            {
                if (timer > 11)
                {
                    cancelBetOpti();
                }
            }
        }
        // The countdown is frozen after the cutoff, when lastfiveAPI has set timer to 300.
        if (!timeBool)
        {
            timer -= Time.deltaTime;
            // Pads minutes to two digits only below 10 and pads seconds below 10. For example,
            // 125.4 seconds gives 2 minutes 5 seconds and shows "02:05". Only the minute and
            // second components of the TimeSpan are shown.
            TimeSpan tims = TimeSpan.FromSeconds(timer);
            if (tims.Minutes>9)
            {
                timetext.text = tims.Minutes.ToString() + ":" + tims.Seconds.ToString();
                if (tims.Seconds<10)
                {
                    timetext.text = tims.Minutes.ToString() + ":0" + tims.Seconds.ToString();
                }
            }
            else
            {
                timetext.text = "0"+tims.Minutes.ToString() + ":" + tims.Seconds.ToString();
                if (tims.Seconds < 10)
                {
                    timetext.text = "0" + tims.Minutes.ToString() + ":0" + tims.Seconds.ToString();
                }
            }
            
            
        }
        // touchDisable is reasserted every frame below 10 seconds; the remaining steps run once
        // per round because of oneTime.
        if (timer < 10)
        {
            touchDisable.SetActive(true);
            
            if (oneTime == false )
            {
                EventSystem.current.SetSelectedGameObject(null);
                if (betMoneyTarget==0)
                {
                    disableGlow();
                }
                exitButton.interactable = false;
                nextRound = true;
                Debug.Log("oneTime");
                instructions.text = "Bet Time Over";
                oneFunc();
                previousbetButton.interactable = false;
                // A stake that was placed but never submitted is cancelled, and cancelBetOpti
                // refunds it to the balance.
                if (submitBet == false)
                {
                    Debug.Log("ran?????");
                    if (saveBet.interactable == true)
                    {
                       
                        
                        cancelBetOpti();
                        
                    }
                }
            }
        }
        // Round rollover. perfectRound tells the next sync that the change was seen locally.
        // animresult then ticks itself every 0.1 seconds, while the two fetches resync timer and
        // balance from the server.
        if (timer < 0)
        {
            timeCount = 0;
            highNum = 0;
            timer = 900;
            perfectRound =true;
            
            animresult();
            StartCoroutine(lastfiveAPI());
            StartCoroutine(balanceAPI());
            
        }
        
    }
    public void disableGlow()
    {
        for (int i = 0; i < glowImage.Length; i++)
        {
            glowImage[i].startBlink = false;
            glowImage[i].gameObject.SetActive(false);
        }
        disableGlowObj.SetActive(false);
        previousbetButton.gameObject.SetActive(false);
        instructions.text = "You can either make Bet or Press Bet Ok button";
    }
    /// <summary>
    /// Acts only once the field reaches the expected length and its third character is C or c. It
    /// passes everything after the first three characters to abinfo.scanfunc; e.g. a 13-character
    /// scan yields a 10-character ticket.
    /// </summary>
    public void scanAuto()
    {
        
        Debug.Log(ticketNumLength);
        if (ticketNumfield.text.Length==ticketNumLength)
        {
            if (abinfo.scanNum.text.Length>2)
            {
                if (abinfo.scanNum.text[2].ToString() == "C" || abinfo.scanNum.text[2].ToString() == "c")
                {
                    string ticket = abinfo.scanNum.text.Substring(3);
                    
                    abinfo.scanfunc(ticket);
                }
            }
            
        }
    }
    public void oneFunc()
    {
        for (int i = 0; i < buttonHighlights.Length; i++) 
        {
            buttonHighlights[i].gameObject.SetActive(false);
        }

        Debug.Log("oneFunc");
        oneTime = true;
        
    }
    /// <summary>
    /// Builds comma-terminated parallel strings over every cell, including empty ones, and sends
    /// them as one ticket or one ticket per advance draw time.
    /// </summary>
    public void showList()
    {
        string nums = null, quantities = null,set = null;
        // With no advance times selected, the bet counts as one draw.
        int timesBet = 1;
        timesBet = advBet.selectedTimes.Count;
        if (timesBet==0)
        {
            timesBet = 1;
        }
        // The first draw's stake is already out of mainMoney (previousBet subtracts it,
        // cancelBetOpti adds it back), so only the extra draws are checked. For example, a stake
        // of 100 over 3 draws needs 200 left.
        if ((betMoneyTarget*(timesBet - 1)) <= kickStart.mainMoney)
        {
                if (betMoneyTarget > 0)
                {
                    // Quantity is Money times 10 and set is always 1. Cells named "0" and "1"
                    // holding 2 and 0 give "0,1,", "20,0," and "1,1,". previousMoney is saved here
                    // for previousBet.
                    for (int i = 0; i < all.Length; i++)
                    {
                        all[i].previousMoney = all[i].Money;
                        nums += all[i].name.ToString() + ",";
                        quantities += (all[i].Money * 10).ToString() + ",";
                        set += 1 + ",";

                    }
                  
                    
                    // Disabling saveBet blocks F6, F7, exit and scene changes until a response
                    // re-enables it.
                    saveBet.interactable = false;
                    Debug.Log(nums);
                    submitBet = true;
                
                    touchDisable.SetActive(true);
                    if (advBet.selectedTimes.Count>0)
                    {
                        // The stored deletion list is cleared before new tickets are written.
                        PlayerPrefs.SetString("cardadvBet", null);
                        advBetDelete = "";
                        touchDisable.SetActive(true);
                        advanceBetSend(nums.ToString(), quantities.ToString(), set.ToString());
                    }
                    else
                    {
                        PlayerPrefs.SetString("cardadvBet", null);
                        advBetDelete = "";
                        StartCoroutine(ticketInfAPI(nums.ToString(), quantities.ToString(), set.ToString()));
                    }
                    
               
                }
        }
        else
        {
            lowBalance.SetActive(true);
        }
       
    }
    /// <summary>
    /// Allows about 3 seconds per advance draw, and all must finish before the 10-second lock. For
    /// example, 4 draws need 12 seconds, so timer must exceed 22. Otherwise the stake is refunded
    /// and cleared, and input is re-enabled.
    /// </summary>
    void advanceBetSend(string numbers, string quantities, string sets)
    {
        float checkSeconds =  (advBet.selectedTimes.Count * 3);
        if (checkSeconds < (timer - 10))
        {
            StartCoroutine(advanceEnum(numbers, quantities, sets));
        }
        else
        {
            advancePrompt.SetActive(true);
            cancelBetOpti();
            saveBet.interactable = true;
            touchDisable.SetActive(false);
        }
        
    }
    /// <summary>
    /// Sends tickets strictly one after another. sendInfoAPI sets taskdone when a response is
    /// handled and advances advanceIndex, so each pass gets a new ticket number for the next draw
    /// time. A network error in either request leaves the scene, so the loop does not resume.
    /// </summary>
    IEnumerator advanceEnum(string numbers, string quantities, string sets)
    {
        for (int i = 0; i < advBet.selectedTimes.Count; i++)
        {
            taskdone = false;
            StartCoroutine(ticketInfAPI(numbers, quantities, sets));
            while (taskdone == false)
            {
                yield return null;
            }
        }
        deleteButton.interactable = true;
        // Stores all accepted ticket numbers so deleteticket can cancel them as a group.
        PlayerPrefs.SetString("cardadvBet",advBetDelete);
        saveBet.interactable = true;
        touchDisable.SetActive(false);
        advanceIndex = 0;
        // Clears cells without refund, since the server has already taken the stake and returned
        // the balance.
        cancelbetClear();

    }
    /// <summary>
    /// month.value is zero-based, so index 1 gets days 01–29, months in dayContain get 01–31 and
    /// the rest 01–30. The previous day index is reassigned after the options are rebuilt.
    /// </summary>
    public void dayAdjust()
    {
        int newCountday = day.value;
        if (month.value == 1)
        {
            day.ClearOptions();
            for (int i = 1; i < 30; i++)
            {
                if (i < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + i.ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
                }
            }
            day.value = newCountday;
        }
        else
        {
            if (dayContain.Contains(month.value))
            {
                day.ClearOptions();
                for (int i = 1; i < 32; i++)
                {
                    if (i < 10)
                    {
                        day.options.Add(new TMP_Dropdown.OptionData("0" + i.ToString()));
                    }
                    else
                    {
                        day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
                    }
                }
                day.value = newCountday;
            }
            else
            {
                day.ClearOptions();
                for (int i = 1; i < 31; i++)
                {
                    if (i < 10)
                    {
                        day.options.Add(new TMP_Dropdown.OptionData("0" + i.ToString()));
                    }
                    else
                    {
                        day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
                    }
                }
                day.value = newCountday;
            }
        }
    }
    public void exit()
    {
        if (saveBet.interactable == true)
        {
            SceneManager.LoadScene(2);
        }
    }
    /// <summary>
    /// Shows the stored result. With winnings, it lights the collect button and keeps input locked
    /// until takebuttonAPI; otherwise it clears the stakes and re-offers the previous bet.
    /// </summary>
    public void winCheck()
    {
        Debug.Log("firstFrame");
        
        disableGlowObj.SetActive(true);
        disableAll.SetActive(false);
        abinfo.results();
        resultImage.sprite = resultIm[resultNum];

        submitBet = false;
        previousbetButton.interactable = false;


        previousbetButton.gameObject.SetActive(true);
        result.text = remMoney.ToString();
        // The loop runs glowImage.Length times over buttonHighlights, so buttonHighlights must
        // have at least that many entries.
        for (int i = 0; i < glowImage.Length; i++)
        {
            buttonHighlights[i].gameObject.SetActive(false);
        }
        glowImage[resultNum].gameObject.SetActive(true);
        if (remMoney > 0)
        {
            timeBool = false;
            instructions.text = "Congratulations!!! You Win ";
            result.text = remMoney.ToString();
            takeGlow.SetActive(true);
            takeMoneyAnim.Play("takeMoneyHighlight");
            Debug.Log("win");
            takeButton.interactable = true;
            touchDisable.SetActive(true);
            nextRound = false;

        }
        else
        {

            Debug.Log("lose");
            touchDisable.SetActive(false);
            previousbetButton.interactable = true;
            if (betMoneyTarget == 0)
            {
                previousbetButton.gameObject.SetActive(false);
            }
            cancelbetClear();
            instructions.text = "Game Over. Press PreBetOK Button or Make Bet.";
        }
        if (remMoney>0)
        {
            takeMoneyAnim.Play("takeMoneyHighlight");
        }
        // Re-arms the once-per-round lock in Update for the next round.
        oneTime = false;
        exitButton.interactable = true;
        perfectRound = false;
        fiveCoins();
        
    }
    /// <summary>
    /// Clears every cell and the saved PlayerPrefs stakes, and refunds betMoneyTarget to the
    /// balance. Use it only for stakes the server has not taken; cancelbetClear does the same
    /// without the refund.
    /// </summary>
    public void cancelBetOpti()
    {
        for (int i = 0; i < all.Length; i++)
        {
            all[i].inputField.text = "";
            all[i].Money = 0;
            all[i].thisVal = 0;
            all[i].middleMoney = 0;
            PlayerPrefs.DeleteKey("allAB" + i);
                
        }
        for (int i = 0; i < atwoMult.Length; i++)
        {
            atwoMult[i].money = 0;
            atwoMult[i].tmpIn.text = "";
        }
        PlayerPrefs.DeleteKey("ABbetMoney");
        kickStart.mainMoney += betMoneyTarget;
        betMoneyTarget = 0;
        mainMoneyText.text = kickStart.mainMoney.ToString("f0");
        betDouble = 0;
        betText.text = betDouble.ToString();
        advBet.clearAll();

    }
    /// <summary>
    /// Same clearing as cancelBetOpti but without adding betMoneyTarget back, used after the server
    /// has accepted the ticket or the round is settled.
    /// </summary>
    public void cancelbetClear()
    {
        for (int i = 0; i < all.Length; i++)
        {
            all[i].inputField.text = "";
            all[i].Money = 0;
            all[i].thisVal = 0;
            all[i].middleMoney = 0;
            PlayerPrefs.DeleteKey("allAB" + i);
        }
        for (int i = 0; i < atwoMult.Length; i++)
        {
            atwoMult[i].money = 0;
            atwoMult[i].tmpIn.text = "";
        }
        advBet.clearAll();

        PlayerPrefs.DeleteKey("ABbetMoney");
        betMoneyTarget = 0;
        betDouble = 0;
        betText.text = betMoneyTarget.ToString("f0");
    }
    public void takeMoney()
    {
        StartCoroutine(takebuttonAPI());
    }
    /// <summary>
    /// Reschedules itself via Invoke every 0.1 seconds. While timeCount is at most 90 it lights a
    /// random highlight from 0–15 (the upper bound is exclusive), so starting from 0 gives 90
    /// random ticks, about 9 seconds. The 91st tick settles on resultNum and clears stakes.
    /// wheelFix presets timeCount to shorten the run.
    /// </summary>
    public void animresult()
    {
        timeCount++;
        
        if (timeCount <= 90)
        {
            buttonHighlights[randTwo].gameObject.SetActive(false);
            int r = UnityEngine.Random.Range(0, 16);
            randTwo = r;
            buttonHighlights[r].gameObject.SetActive(true);
        }
        if (timeCount > 90)
        {           
            buttonHighlights[resultNum].gameObject.SetActive(true);
            glowImage[resultNum].startBlink = true;
            Debug.Log(resultNum);
            abinfo.results();
            resultImage.sprite = resultIm[resultNum];
            disableGlowObj.SetActive(true);
            touchDisable.SetActive(false);
            exitButton.interactable = true;
            cancelbetClear();
        }
        else
        {
            Invoke("animresult", 0.1F);
        }
    }
    /// <summary>
    /// Each chip method sets chipMoney and lights one chipHighlights slot. 1 and 5 both use slot 0,
    /// then 10→1, 50→2, 100→3, 500→4, 1000→5, 5000→6.
    /// </summary>
    public void hundredCoins()
    {
        chipMoney = 100;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
                
        }
        chipHighlights[3].gameObject.SetActive(true);
        
    }
    public void thousandCoins()
    {
        chipMoney = 1000;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[5].gameObject.SetActive(true);
    }
    public void fiveHundredCoins()
    {
        chipMoney = 500;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[4].gameObject.SetActive(true);
    }
    public void tenCoins()
    {
        chipMoney = 10;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[1].gameObject.SetActive(true);
    }
    public void oneCoins()
    {
        chipMoney = 1;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[0].gameObject.SetActive(true);
    }
    public void fiveThousandCoins()
    {
        chipMoney = 5000;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[6].gameObject.SetActive(true);
    }
    public void fiveCoins()
    {
        chipMoney = 5;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[0].gameObject.SetActive(true);
    }
    public void fifityCoins()
    {
        chipMoney = 50;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[2].gameObject.SetActive(true);
    }
    /// <summary>
    /// A stored value containing a comma is an advance list and is deleted ticket by ticket.
    /// Otherwise the newest file in printHistory/card, by creation time, is taken as the single
    /// ticket's print file, and the folder is expected to hold at least one file.
    /// </summary>
    public void deleteticket()
    {

        Debug.Log(PlayerPrefs.GetString("cardadvBet"));
        if (PlayerPrefs.GetString("cardadvBet").Contains(","))
        {
            touchDisable.SetActive(true);
            StartCoroutine(deleteTicketAdvance());
        }
        else
        {
            System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(Application.dataPath + "/printHistory/card/");
            FileInfo[] files = info.GetFiles().OrderByDescending(p => p.CreationTime).ToArray();
            Print.path = files[0].DirectoryName + "/" + files[0].Name;
            StartCoroutine(cancelBetAPI(PlayerPrefs.GetString("cardadvBet"), true));
        }


    }
    /// <summary>
    /// Splitting "A,B," yields a trailing empty entry, which the length check skips. Each ticket's
    /// print file is found by name prefix; First throws if no name matches. A cancel is sent only
    /// while the newest file's creation time is less than 15 minutes after dateValue5. The wait
    /// loop uses taskdone, which cancelBetAPI sets on both success and error.
    /// </summary>
    IEnumerator deleteTicketAdvance()
    {
        Debug.Log(PlayerPrefs.GetString("cardadvBet"));
        string[] deleteTicketArray = PlayerPrefs.GetString("cardadvBet").Split(char.Parse(","));
        System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(Application.dataPath + "/printHistory/card/");
        FileInfo[] files = info.GetFiles().OrderByDescending(p => p.CreationTime).ToArray();
        for (int i = 0; i < deleteTicketArray.Length; i++)
        {
            
            if (i < files.Length)
            {
                Print.path = files.First(p => p.Name.StartsWith(deleteTicketArray[i])).FullName;
            }

            if (deleteTicketArray[i].Length > 3)
            {
                if (((files[0].CreationTime - dateValue5).TotalMinutes) < 15)
                {
                    taskdone = false;
                    StartCoroutine(cancelBetAPI(deleteTicketArray[i], false));
                }
                
            }
            while (taskdone == false)
            {
                yield return null;
            }



        }
        touchDisable.SetActive(false);
        PlayerPrefs.SetString("cardadvBet", null);
        deleteButton.interactable = false;
        touchDisable.SetActive(false);
    }
    /// <summary>
    /// Called from lastfiveAPI when the round changed without Update seeing it. The later the sync,
    /// the further the animation starts: timer above 298 starts at tick 10 (80 ticks, about 8
    /// seconds), above 296 at 30, above 295 at 50 and above 294 at 57. Exactly 294 matches no
    /// branch.
    /// </summary>
    public void wheelFix()
    {
        
        Debug.Log("wheelFix");
        if (timer > 298)
        {
            timeCount = 10;
            animresult();
        }
        else if (timer > 296)
        {
            timeCount = 30;
            animresult();
        }
        else if (timer > 295)
        {
            timeCount = 50;
            animresult();
        }
        else if (timer > 294)
        {
            timeCount = 57;
            animresult();
        }
        else if (timer < 294 && Mathf.Abs(datevalue2.Minute - localRoundCount) > 5)
        {
            Debug.Log(datevalue2.Minute);
            Debug.Log("areYouHere");
            touchDisable.SetActive(false);
            exitButton.interactable = true;
            Debug.Log(localRoundCount);
            localRoundCount =datevalue2.Minute;
        }
    }
    /// <summary>
    /// Refunds only the cell at lastButtonPress, and only when moveMade is set. Clearing moveMade
    /// afterwards stops a second press from refunding twice.
    /// </summary>
    public void cancelSpecificBet()
    {
        if (moveMade)
        {
            Debug.Log(lastButtonPress);
            kickStart.mainMoney += all[lastButtonPress].Money;
            betMoneyTarget -= all[lastButtonPress].Money;
            betDouble -= all[lastButtonPress].Money;

            betText.text = betDouble.ToString();
            mainMoneyText.text = kickStart.mainMoney.ToString();
            all[lastButtonPress].inputField.text = "";
            all[lastButtonPress].Money = 0;
            all[lastButtonPress].thisVal = 0;
            all[lastButtonPress].previousMoney = 0;
            all[lastButtonPress].middleMoney = 0;
        }
        moveMade = false;
    }
    /// <summary>
    /// Replays the stakes saved by showList only if the balance covers their total. For example, a
    /// balance of 150 against a previous total of 200 places nothing, though the button is still
    /// hidden.
    /// </summary>
    public void previousBet()
    {
        disableGlow();
        float previousMoneyTotal = 0;
        for (int i = 0; i < all.Length; i++)
        {
            previousMoneyTotal += all[i].previousMoney;

        }
        if ((kickStart.mainMoney - previousMoneyTotal) >= 0)
        {
            for (int i = 0; i < all.Length; i++)
            {
                all[i].Money = all[i].previousMoney;
                all[i].thisVal = all[i].Money;
                kickStart.mainMoney -= all[i].previousMoney;
                all[i].middleMoney = all[i].previousMoney;
                betMoneyTarget += all[i].previousMoney;
                betDouble += all[i].previousMoney;
                all[i].inputField.text = all[i].Money.ToString();
                
            }
        }
        
        mainMoneyText.text = kickStart.mainMoney.ToString();
        betText.text = betMoneyTarget.ToString();
        previousbetButton.gameObject.SetActive(false);
        instructions.text = "You can either make Bet or Press Bet Ok button";
    }
    /// <summary>
    /// A 4-second timeout applies; any error sends the player to scene 9. The balance comes from
    /// the first array element.
    /// </summary>
    IEnumerator balanceAPI()
    {

        balanceclassArray balanceResult = new balanceclassArray();

        UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Get(loginID.serverUrl + "GetSP_GET_POINT_BALANCE/?username=" + loginID.logedId);
        Debug.Log(loginID.serverUrl + "GetSP_GET_POINT_BALANCE/?username=" + loginID.logedId);
        www.timeout = 4;

        yield return www.SendWebRequest();

        Debug.Log(www.downloadHandler.text);
        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(9);
        }
        else
        {
            balanceResult = JsonUtility.FromJson<balanceclassArray>(www.downloadHandler.text);

            kickStart.mainMoney = balanceResult.api_result[0].BALANCE_POINTS;
            Debug.Log(kickStart.mainMoney);
            mainMoneyText.text = kickStart.mainMoney.ToString("f0");
        }
    }
    /// <summary>
    /// Central sync. It reads the current draw time and id, the last result and winnings, fills the
    /// history arrays and sets timer from server time. It then restores state on the first call or
    /// runs wheelFix on later ones.
    /// </summary>
    public IEnumerator lastfiveAPI()
    {
        lastfiveObj resultLast = new lastfiveObj();

        UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Get(loginID.serverUrl + "Fun_sp_last5result_Mobile/?RETAILERID=" + loginID.logedId);
        Debug.Log(loginID.serverUrl + "Fun_sp_lastresult/?RETAILERID=" + loginID.logedId);
        www.timeout = 4;
        yield return www.SendWebRequest();
        
        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(9);
        }
        else
        {
            resultLast = JsonUtility.FromJson<lastfiveObj>(www.downloadHandler.text);
            Debug.Log(www.downloadHandler.text);
            disableGlow();
            // An empty stored list means there is nothing to delete.
            if (PlayerPrefs.GetString("cardadvBet")=="")
            {
                deleteButton.interactable = false;
            }

            
            mainMoneyText.text = kickStart.mainMoney.ToString("f0");
            dateValue5 = DateTime.Parse(resultLast.api_result[0].CURRENTDRAWTIME);
            nextDrawTime.text = dateValue5.ToString("h:mm");
            winType = resultLast.api_result[0].WINTYPE;

            currentdrawid = resultLast.api_result[0].CURRENTDRAWID;
            drawidText = resultLast.api_result[0].DrawID;
            drawtimetext = resultLast.api_result[0].drawtime ;
            string resultText = resultLast.api_result[0].RESULT;
            // Commas are removed before parsing, so "1,2" becomes 12. resultNum must be a valid
            // index into resultIm and the highlight arrays.
            resultText=resultText.Replace(",", "");
            resultNum = int.Parse(resultText);
            remMoney = Mathf.Round(resultLast.api_result[0].winner);

            for (int i = 0; i < resultLast.api_result.Length; i++)
            {
                if (i < splitArray.Length)
                {
                    resultText = resultLast.api_result[i].RESULT;
                    resultText = resultText.Replace(",", "");
                    splitArray[i] =  int.Parse(resultText).ToString();
                }
            }
            for (int i = 0; i < resultLast.api_result.Length; i++)
            {
                if (i < splitArray.Length)
                {
                    timetexts[i] = resultLast.api_result[i].drawtime1;
                }
            }
            /// using time sychronization for round change
            datevalue2 = DateTime.Parse(resultLast.api_result[0].ServerTime);
            DateTime currentresult = DateTime.Parse(resultLast.api_result[0].CURRENTDRAWTIME);
            datetime3 = resultLast.api_result[0].CURRENTDRAWTIME;
            DateTime dateValue = System.DateTime.Now;
            
            Debug.Log(remMoney);
            // Uses server time rather than the device clock. For example, a draw at 10:15:00 and
            // server time 10:12:30 give 150 seconds.
            timer = (currentresult - datevalue2).TotalSeconds;
            TimeSpan cutOff = TimeSpan.Parse("21:45");
            // Draw times later than 21:45 end betting for the day: the timer is frozen at 300 and
            // bets are disabled.
            if (TimeSpan.Parse(currentresult.ToString("HH:mm")) > cutOff)
            {
                timer = 300;
                timeBool = true;
                saveBet.interactable = false;
                touchDisable.SetActive(false);
            }
            disableAll.SetActive(false);
            if (firstFrame == true)
            {
                resultImage.sprite = resultIm[resultNum];
                abinfo.results();

                // A ticketcount of 1 means a ticket already exists for this draw, so input stays
                // locked. firstFrame stays true on this path, so the next sync takes this block
                // again.
                if (resultLast.api_result[0].ticketcount == 1)
                {
                    submitBet = true;
                    Debug.Log("what");
                    instructions.text = "Your Bet has been Accepted";
                    touchDisable.SetActive(true);
                }
                else
                { 
                    localRoundCount = datevalue2.Minute;
                    // Unclaimed winnings from the last draw: show collect and set a 30-second
                    // timer.
                    if (remMoney>0)
                    {
                        timeBool = false;
                        nextRound = false;
                        takeGlow.SetActive(true);
                        takeMoneyAnim.Play("takeMoneyHighlight");
                        takeButton.interactable = true;
                        timeBool = false;
                        timer = 30;
                        result.text = remMoney.ToString();
                        previousbetButton.gameObject.SetActive(true);
                        previousbetButton.interactable = false;
                        disableAll.SetActive(false);
                    }
                    firstFrame = false;
                    perfectRound = false;
                }
        
            }
            else
            {
                // Only when Update did not roll the round over itself.
                if (perfectRound == false)
                {
                    Debug.Log(perfectRound);
                    wheelFix();
                }
                localRoundCount = datevalue2.Minute;
            }
        }
    }
    
    /// <summary>
    /// Gets a fresh ticket number from the server. It sets the expected scan length to ticket
    /// length plus 3, then chains sendInfoAPI with that number.
    /// </summary>
    IEnumerator ticketInfAPI(string numbers, string quantities, string sets)
    {
        ticketNumarray ticketNumResult = new ticketNumarray();
        UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "SaveTicket_Generatenew2/?username=" + loginID.logedId + "&usercode=" + loginID.logedId);
        Debug.Log(loginID.serverUrl + "SaveTicket_Generatenew2/?username=" + loginID.logedId + "&usercode=" + loginID.logedId);

        yield return www.SendWebRequest();

        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(9);
        }
        else
        {
            ticketNumResult = JsonUtility.FromJson<ticketNumarray>(www.downloadHandler.text);
            ticketNumprint = ticketNumResult.SaveTicket_Generatenew2_result[0].Ticket_Number;
            ticketNumLength = ticketNumprint.Length + 3;
            abinfo.scanNum.characterLimit = ticketNumLength;
            Debug.Log(www.downloadHandler.text);
            Debug.Log(ticketNumResult.SaveTicket_Generatenew2_result[0].Ticket_Number);
            StartCoroutine(sendInfoAPI(numbers, ticketNumResult.SaveTicket_Generatenew2_result[0].Ticket_Number, quantities, sets));
        }
    }
    /// <summary>
    /// The draw time is the next advance time at advanceIndex formatted as HH:mm, or the current
    /// draw time string for a single bet. Form fields repeat values: totalqty and totalpoints both
    /// carry betMoneyTarget, number and numbers1 the cell names, and point and setnames the sets.
    /// </summary>
    IEnumerator sendInfoAPI(string numbers, string ticketNumber, string quantities, string sets)
    {
        string drawrtimeHere;
        if (advBet.selectedTimes.Count>0)
        {
            DateTime times = DateTime.Parse(advBet.selectedTimes[advanceIndex]);
            drawrtimeHere = times.ToString("HH:mm");
            
            advanceIndex++;
        }
        else
        {
            drawrtimeHere = datetime3;
        }
        resultsInfo sendInfoResult = new resultsInfo();

        WWWForm form = new WWWForm();


        form.AddField("drawtime", drawrtimeHere);
        form.AddField("drawid", currentdrawid);
        form.AddField("retailerid", loginID.logedId);
        form.AddField("ticketnumber", ticketNumber);
        form.AddField("totalqty", betMoneyTarget.ToString());
        form.AddField("totalpoints", betMoneyTarget.ToString());
        form.AddField("number", numbers);
        form.AddField("qty", quantities);
        form.AddField("point", sets);
        form.AddField("numbers1", numbers);
        form.AddField("setnames", sets);
        form.AddField("IMEIno", imeii);
        UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Post(loginID.serverUrl + "SaveTicket_advance10/", form);

        yield return www.SendWebRequest();
        Debug.Log(www.downloadHandler.text);

        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(9);
        }

        else
        {
            string response = www.downloadHandler.text;
            Debug.Log(response);
            sendInfoResult = JsonUtility.FromJson<resultsInfo>(response);
            if (www.error != null)
            {
                Debug.Log("Error" + www.error);
                loginID.networkError = "Slow Connection Detected";
                SceneManager.LoadScene(0);
            }
            else
            {
                // Any Status other than "False" counts as accepted: the file is printed, the
                // number is recorded and the balance is taken from the response.
                if (sendInfoResult.api_result[0].Status != "False")
                {
                    allVal.lasta2b2 = ticketNumprint;
                    Print.GenerateFile(drawrtimeHere);
                    oneTime = false;

                    lastTransaction.text = ticketNumber;
                    deleteButton.interactable = true;
                    advBetDelete = advBetDelete + ticketNumber + ",";
                    instructions.text = " Your Bet has been Accepted";
                    // A single bet stores just its ticket number for deleteticket and unlocks now.
                    // Advance bets unlock only in advanceEnum.
                    if (advBet.selectedTimes.Count == 0)
                    {
                        advBetDelete = "";
                        PlayerPrefs.SetString("cardadvBet", ticketNumber);
                        saveBet.interactable = true;
                        cancelbetClear();
                        advBet.clearAll();
                        touchDisable.SetActive(false);
                        kickStart.mainMoney = sendInfoResult.api_result[0].Balance;
                        mainMoneyText.text = kickStart.mainMoney.ToString();
                    }
                    kickStart.mainMoney = sendInfoResult.api_result[0].Balance;
                    mainMoneyText.text = kickStart.mainMoney.ToString();
                    Debug.Log(sendInfoResult.api_result[0].Balance);


                }
                else
                {
                    // A rejected ticket re-enables submission but leaves the stakes in the cells.
                    saveBet.interactable = true;
                    lastTransaction.text = "Ticket Not Saved";
                }
                
                // Set on both accepted and rejected responses so advanceEnum can continue.
                taskdone = true;
            }
            
            
            
        }
    }
    /// <summary>
    /// Sends remMoney as the collect amount; the response body is not parsed. On success it clears
    /// stakes (refunding any unsent ones), resets round flags and resyncs through lastfiveAPI.
    /// </summary>
    IEnumerator takebuttonAPI()
    {
        takeallTargetObj takeButtonResult = new takeallTargetObj();
        UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Get(loginID.serverUrl + "gettakepoints?PlayerID=" + loginID.logedId + "&amount=" + remMoney.ToString());
        Debug.Log(loginID.serverUrl + "TakeAmount?PlayerID=" + loginID.logedId + "&amount=" + remMoney.ToString());

        yield return www.SendWebRequest();

        Debug.Log(www.downloadHandler.text);
        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(9);
            yield break;
        }
        takeMoneyAnim.Play("New State");
        Debug.Log("multiple?");
        cancelBetOpti();
        disableGlow();
        nextRound = true;
        result.text = "0";
        previousbetButton.interactable = true;
        oneTime = false;
        betMoneyTarget = 0;

        touchDisable.SetActive(false);
        submitBet = false;
        StartCoroutine(lastfiveAPI());
        // Restores the lock if collecting finished inside the last 10 seconds.
        if (timer < 10)
        {
            touchDisable.SetActive(true);
        }
        previousbetButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// The ticket number is sent in the drawid parameter. Unless the reply Message contains "over",
    /// the print file is renamed by removing its last four characters and appending "
    /// deleted.pdf", e.g. "T1.pdf" becomes "T1  deleted.pdf", and the balance is taken from the
    /// reply.
    /// </summary>
    IEnumerator cancelBetAPI(string ticNum, bool delOne)
    {
        cancelbetarray cancelbetResult = new cancelbetarray();


        UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Get(loginID.serverUrl + "Fun_delete_last_ticket/?retailerid=" + loginID.logedId + "&drawid=" + ticNum);
        Debug.Log(loginID.serverUrl + "Fun_delete_last_ticket/?retailerid=" + loginID.logedId + "&drawid=" + ticNum);

        yield return www.SendWebRequest();
        Debug.Log(www.downloadHandler.text);
        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
        }
        else
        {
            cancelbetResult = JsonUtility.FromJson<cancelbetarray>(www.downloadHandler.text);
            if (!cancelbetResult.api_result[0].Message.Contains("over"))
            {
                string pathNoPdf = Print.path.Substring(0, Print.path.Length - 4);
                File.Move(Print.path, pathNoPdf + "  deleted.pdf");
                deleteTicket.SetActive(true);
                kickStart.mainMoney = cancelbetResult.api_result[0].Balance;
                mainMoneyText.text = kickStart.mainMoney.ToString("f0");

                // delOne marks a single-ticket delete, which clears the stored list and disables
                // the button here; the advance path does that after its loop.
                if (delOne == true)
                {
                    touchDisable.SetActive(false);
                    deleteButton.interactable = false;
                    touchDisable.SetActive(false);
                    PlayerPrefs.SetString("cardadvBet", null);
                }

                submitBet = false;
            }
        }
        // Set even on error so deleteTicketAdvance's wait loop moves on.
        taskdone = true;
    }
    /// <summary>
    /// Claims only when abinfo.youWin is set, clearing it at once so a second press cannot claim
    /// again.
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
    IEnumerator claimPointsApi()
    {
        claimpointsArray claimPointsResult = new claimpointsArray();


        // Drops the three-character scan prefix to get the ticket number.
        UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Get(loginID.serverUrl + "Get_ClaimDetails/?username=" + loginID.logedId + "&TICKETNUMBER=" + ticketNumfield.text.Substring(3));

        yield return www.SendWebRequest();
        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(9);
            yield break;
        }

        claimPointsResult = JsonUtility.FromJson<claimpointsArray>(www.downloadHandler.text);
        Debug.Log(www.downloadHandler.text);
        kickStart.mainMoney = claimPointsResult.Get_ClaimDetails_Result[0].BALANCE_POINTS;
        mainMoneyText.text = kickStart.mainMoney.ToString();
        abinfo.scanNum.text = "";
    }
    public void dateChange()
    {
        StartCoroutine(otherResultsFunc());
    }
    /// <summary>
    /// Presets the dropdowns to today (month and day are zero-based indices), builds 31 or 30 day
    /// options and loads that date's results.
    /// </summary>
    public void openResults()
    {
        DateTime dateValue = System.DateTime.Now;
        month.value = dateValue.Month - 1;
        if (dayContain.Contains(month.value))
        {
            day.ClearOptions();
            for (int i = 1; i < 32; i++)
            {
                if (i < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + i.ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
                }
            }
        }
        else
        {
            day.options.Clear();

            for (int i = 1; i < 31; i++)
            {
                if (i < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + i.ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
                }
            }


        }
        day.value = dateValue.Day - 1;
        if (day.value == 0)
        {
            label.text = "1";
        }
        StartCoroutine(otherResultsFunc());
    }
    /// <summary>
    /// Builds the date as "20" plus the year option text, so year options hold two digits, e.g.
    /// "20YY-MM-DD". It then replaces every result row under indiParent.
    /// </summary>
    IEnumerator otherResultsFunc()
    {
        resultsApi otherResults = new resultsApi();
        UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);

        Debug.Log(loginID.serverUrl + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);

        yield return www.SendWebRequest();


        if (www.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(0);
        }
        else
        {
            otherResults = JsonUtility.FromJson<resultsApi>(www.downloadHandler.text);
            dateClear.text = "20" + year.options[year.value].text + " - " + month.options[month.value].text + " - " + day.options[day.value].text;


            List<string> testlist = new List<string>();
            foreach (Transform child in indiParent)
            {
                // Destroy takes effect at the end of the frame; the new rows are added alongside
                // until then.
                Destroy(child.gameObject);
            }
            for (int i = 0; i < otherResults.api_result.Length; i++)
            {
                indiResultAtwo row = Instantiate(indiObj, indiParent).GetComponent<indiResultAtwo>();
                row.nums.text = otherResults.api_result[i].drawtime;
                // Characters 4–5 of each result string are parsed as an index into
                // abinfo.imageRef, so every result needs at least six characters.
                row.image.sprite = abinfo.imageRef[int.Parse(otherResults.api_result[i].result.Substring(4, 2))];
            }
        }
    }
    /// <summary>
    /// Expected length of the scanned ticket text: ticket number length plus three prefix
    /// characters.
    /// </summary>
    public int ticketNumLength;
    string winType;
}
