/*
 * Builds a report screen with two tabs. Each tab fetches daily rows for a date range from five
 * report servers in turn, lists them, totals them and writes the totals to a PDF. Start and the
 * two date-dropdown handlers keep the day lists in step with the chosen month.
 * resultPanel/allResults and ledger reset the running totals, destroy old rows and start reportAll
 * or reportAllTwo. Those coroutines set loginID.serverUrl for server indices 0 to 4 and start one
 * request coroutine per server, waiting on the shared scanDone flag before moving on. After the
 * fifth server they show the totals and call printAll or printAllTwo, whose output path PrintFiles
 * later sends to the shell print verb.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Linq;




public class resultTab : MonoBehaviour
{

    /// <summary>
    /// Start-date pickers. Start treats month.value as a 0-based month, so March is 2. year.value
    /// is the two-digit year minus 22, so 2024 gives index 2.
    /// </summary>
    public TMP_Dropdown month;
    public TMP_Dropdown day;
    public TMP_Dropdown year;

    /// <summary>
    /// End-date pickers, set up the same way as the start-date ones.
    /// </summary>
    public TMP_Dropdown monthTwo;
    public TMP_Dropdown dayTwo;
    public TMP_Dropdown yearTwo;

    public TextMeshProUGUI contentText;
    public TextMeshProUGUI contentTextTwo;

    /// <summary>
    /// label, label3 and label2 feed d1, m1 and the year suffix of the query and the PDF "From
    /// Date"; label21, label23 and label22 do the same for the end date. For example, "5", "3" and
    /// "24" give d1=5&amp;m1=3&amp;y1=2024.
    /// </summary>
    public TextMeshProUGUI label;
    public TextMeshProUGUI label2;
    public TextMeshProUGUI label3;
    public TextMeshProUGUI label21;
    public TextMeshProUGUI label22;
    public TextMeshProUGUI label23;

    /// <summary>
    /// Cash-summary totals, written by reportAll once all five servers have answered.
    /// </summary>
    public TextMeshProUGUI totalPlay;
    public TextMeshProUGUI totalcomision;
    public TextMeshProUGUI totalOpoint;
    public TextMeshProUGUI totalWin;

    /// <summary>
    /// Ledger totals, written by reportAllTwo from all six running totals.
    /// </summary>
    public TextMeshProUGUI ledgerPlay;
    public TextMeshProUGUI ledgercomision;
    public TextMeshProUGUI ledgerwinning;
    public TextMeshProUGUI ledgerPurchase;
    public TextMeshProUGUI ledgerNpCom;
    public TextMeshProUGUI ledgerAgent;

    public GameObject result_tab;
    public GameObject claimTab;

    public GameObject resultPrefab;
    public GameObject claimPrefab;
    public GameObject claimallprefab;
    public GameObject winHeader;
    public GameObject allHeader;
    public GameObject passwordChange;

    public GameObject dates;

    /// <summary>
    /// Turned on when a fetch starts and off only after the fifth server's rows are in.
    /// </summary>
    public GameObject touchDisable;

    public GameObject claimAll;
    public GameObject ledgerAll;

    /// <summary>
    /// Parent of the cash-summary rows. allResults clears it, and printAll reads each row's text
    /// back from it to build the PDF totals.
    /// </summary>
    public Transform claimPanelone;
    public Transform resultPanelone;
    //ledger objects
    public Transform claimPanelTwo;

    public Button result;
    public Button claim;
    public Button passw;

    public Color selectedButton;
    public Color defaultColor;

    public Toggle selectAllTog;

    public Toggle allticket;
    public Toggle winticket;

    public bool winSort;
    public float sortInt;


    /// <summary>
    /// One cash-summary row as JsonUtility fills it. The field names must match the JSON keys
    /// exactly. Every value is a string and is converted with float.Parse when it is shown or
    /// totalled.
    /// </summary>
    [System.Serializable]
    public class sentclass
    {
        public string RDATE;
        public string OEPNING_BALANCE;
        public string Points;
        public string Play;
        public string Winning;
        public string COMMISSION;


        public string NETAMOUNT;
        public string PAYABLEAMOUNT;
        public string PURCHASE;
    }
    /// <summary>
    /// JsonUtility cannot read a top-level JSON array, so the response array is wrapped in an
    /// object whose single key matches this field's name.
    /// </summary>
    [System.Serializable]
    public class sentObj
    {
        public sentclass[] Fun_GET_SP_CASHSUMMARY_FROMTO_Result;
    }

    /// <summary>
    /// One summarized-ledger row. Only rDATE, POINT, cOMMISSION, WINNING, Purchase, NetToPayPer,
    /// NETTOPAYRetailer and NETTOPAY are read by ledgerPointsAPI.
    /// </summary>
    [System.Serializable]
    public class ledgerclass
    {
        public string rDATE;
        public string POINT;
        public string Percentage;
        public string WINNING;
        public string cOMMISSION;
        public string GrossPAY;
        public string Dateid;
        public string NetToPayPer;
        public string NETTOPAYRetailer;
        public string NETTOPAY;
        public string Purchase;
        public string OLDOUTSTANDING;
        public string CURRENTOUTSTANDING;
        public string CURRENTPAID;
        public string NETOUTSTANDING;
    }
    /// <summary>
    /// Uses the same wrapper key as sentObj because ledgerPointsAPI wraps its response with that
    /// same key.
    /// </summary>
    [System.Serializable]
    public class ledgerobj
    {
        public ledgerclass[] Fun_GET_SP_CASHSUMMARY_FROMTO_Result;
    }

    /// <summary>
    /// Running totals shared by both tabs. allResults resets the first four. ledger resets all six.
    /// Each parsed row adds to them.
    /// </summary>
    public float sentPoints=0;
    public float winPoints = 0;
    public float commission = 0;
    public float opPoint = 0;

    /// <summary>
    /// Only ledgerPointsAPI adds to these two totals, and only ledger resets them.
    /// </summary>
    public float ntwoCom = 0;
    public float agentPay = 0;

    /// <summary>
    /// Month indices (0-based) that get 31 day options. Month index 1 gets 29, and every other
    /// month gets 30.
    /// </summary>
    public List<int> dayContain = new List<int>();
   
    /// <summary>
    /// Collects the claimData of every row instantiated by either request coroutine.
    /// </summary>
    public List<claimData> recieveList = new List<claimData>();
    

    /// <summary>
    /// Sets both date ranges to today, builds the day lists and starts the first cash-summary
    /// fetch.
    /// </summary>
    public void Start()
    {
        month.value = System.DateTime.Now.Month - 1;
        monthTwo.value = System.DateTime.Now.Month - 1;

        string yearText = System.DateTime.Now.Year.ToString();
        // For example, "2024".Substring(2) is "24", and 24 minus 22 selects year index 2.
        year.value = int.Parse(yearText.Substring(2)) - 22;

        yearTwo.value = year.value;

        // Both day lists take their length from monthTwo. That works here because month and
        // monthTwo were just set to the same month.
        if (dayContain.Contains(monthTwo.value))
        {
            day.ClearOptions();
            dayTwo.ClearOptions();
            // Going from 1 while i is below 32 adds options "1" through "31". The else branch
            // stops below 31, giving "1" through "30".
            for (int i = 1; i < 32; i++)
            {
                dayTwo.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
                day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));


            }
        }
        else
        {
            day.options.Clear();
            dayTwo.ClearOptions();
            for (int i = 1; i < 31; i++)
            {
                dayTwo.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
                day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
            }
        }
        // Day of month minus one gives the option index, so the 15th selects index 14.
        day.value = System.DateTime.Now.Day - 1;
        Debug.Log(day.value);
        // On the 1st, the index is 0 and the label read into the query is set to "1" directly
        // instead of relying on the dropdown to update it.
        if (day.value == 0)
        {
            label.text = "1";
        }

        dayTwo.value = System.DateTime.Now.Day - 1;


        if (dayTwo.value == 0)
        {
            label21.text = "1";
        }

        StartCoroutine(reportAll());

    }

    /// <summary>
    /// Rebuilds the start day list after the start month changes. checkval keeps the previous day
    /// index so it can be put back once the options are replaced.
    /// </summary>
    public void dayAdjust()
    {

        int checkval = day.value;
        // Month index 1 gets options "1" through "29".
        if (month.value == 1)
        {
            day.ClearOptions();
            for (int i = 1; i < 30; i++)
            {

                day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));


            }
            if (day.value == 0)
            {
                label.text = "1";
            }
            else
            {
                day.value = checkval;
            }
        }
        else
        {

            // Months listed in dayContain get 31 days, and all others get 30.
            if (dayContain.Contains(month.value))
            {
                day.ClearOptions();
                for (int i = 1; i < 32; i++)
                {

                    day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));


                }
                if (day.value == 0)
                {
                    label.text = "1";
                }
                else
                {
                    day.value = checkval;
                }
            }
            else
            {
                day.ClearOptions();
                for (int i = 1; i < 31; i++)
                {
                    day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
                }
                if (day.value == 0)
                {
                    label.text = "1";
                }
                else
                {
                    day.value = checkval;
                }
            }
        }
    }

    /// <summary>
    /// Mirror of dayAdjust for the end date. It uses dayTwo, monthTwo and label21.
    /// </summary>
    public void dayAdjustwo()
    {

        int checkval = dayTwo.value;
        if (monthTwo.value == 1)
        {
            dayTwo.ClearOptions();
            for (int i = 1; i < 30; i++)
            {

                dayTwo.options.Add(new TMP_Dropdown.OptionData(i.ToString()));


            }
            if (dayTwo.value == 0)
            {
                label21.text = "1";
            }
            else
            {
                dayTwo.value = checkval;
            }
        }
        else
        {
            
            if (dayContain.Contains(monthTwo.value))
            {
                dayTwo.ClearOptions();
                for (int i = 1; i < 32; i++)
                {

                    dayTwo.options.Add(new TMP_Dropdown.OptionData(i.ToString()));


                }
                if (dayTwo.value == 0)
                {
                    label21.text = "1";
                }
                else
                {
                    dayTwo.value = checkval;
                }
            }
            else
            {
                dayTwo.ClearOptions();
                for (int i = 1; i < 31; i++)
                {
                    dayTwo.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
                }
                if (dayTwo.value == 0)
                {
                    label21.text = "1";
                }
                else
                {
                    dayTwo.value = checkval;
                }
            }
        }
    }

    /// <summary>
    /// Shows the result tab and dates, highlights its button, then refetches through allResults.
    /// </summary>
    public void resultPanel()
    {
        passwordChange.SetActive(false);
        result_tab.SetActive(true);
        claimTab.SetActive(false);
        dates.SetActive(true);
        passw.image.color = defaultColor;
        result.image.color = selectedButton;
        claim.image.color = defaultColor;
        allResults();
    }

    /// <summary>
    /// Clears old rows and resets the four cash-summary totals before refetching. Without this, a
    /// second fetch would add onto the previous sums and leave the old rows in the PDF totals.
    /// </summary>
    public void allResults()
    {

        claimAll.SetActive(true);
        ledgerAll.SetActive(false);
        touchDisable.SetActive(true);
        sentPoints = 0;
        winPoints = 0;
        opPoint = 0;
        commission = 0;

        foreach (Transform child in claimPanelone.transform)
        {
            Destroy(child.gameObject);
        }
        StartCoroutine(reportAll());
    }
    public void claimtPanel()
    {
    }

    /// <summary>
    /// Shows the password panel and hides both report tabs and the date pickers.
    /// </summary>
    public void passwordPanel()
    {
        dates.SetActive(false);
        passwordChange.SetActive(true);
        result_tab.SetActive(false);
        claimTab.SetActive(false);
        result.image.color = defaultColor;
        claim.image.color = defaultColor;
        passw.image.color = selectedButton;
    }
    /// <summary>
    /// Runs only when the "all" toggle turns on. It switches the other toggle off and makes itself
    /// non-interactable, so the user cannot untick the active choice directly.
    /// </summary>
    public void allClaim()
    {
        
        if (allticket.isOn)
        {
            winSort = false;
            winticket.isOn = false;
            sortInt = 1;
            allticket.interactable = false;
            winticket.interactable = true;
            winHeader.SetActive(false);
            allHeader.SetActive(true);
        }
        
        
    }
    /// <summary>
    /// Switches to the ledger tab, resets all six totals and clears the ledger rows, then fetches
    /// through reportAllTwo.
    /// </summary>
    public void ledger()
    {

        touchDisable.SetActive(true);
        sortInt = 1;
        result_tab.SetActive(false);
        claimTab.SetActive(true);
        passwordChange.SetActive(false);
        result.image.color = defaultColor;
        claim.image.color = selectedButton;
        passw.image.color = defaultColor;
        dates.SetActive(true);
        sentPoints = 0;
        winPoints = 0;
        opPoint = 0;
        commission = 0;
        ntwoCom = 0;
        agentPay = 0;
        claimAll.SetActive(false);


        foreach (Transform child in claimPanelTwo.transform)
        {
            Destroy(child.gameObject);
        }
        StartCoroutine(reportAllTwo());

    }
    /// <summary>
    /// Mirror of allClaim for the "win" toggle. It shows winHeader in place of allHeader.
    /// </summary>
    public void winClaim()
    {
        if (winticket.isOn)
        {
            winSort = true;
            allticket.isOn = false;
            sortInt = 0;
            winticket.interactable = false;
            allticket.interactable = true;
            winHeader.SetActive(true);
            allHeader.SetActive(false);
        }
    }

    /// <summary>
    /// Leaves the screen by loading the scene at build index 3.
    /// </summary>
    public void closeTab()
    {
        SceneManager.LoadScene(3);
    }

    /// <summary>
    /// Fetches one server's cash summary for the chosen range and adds one row per day under
    /// claimPanelone. It signals reportAll through scanDone. The base URL comes from
    /// loginID.serverUrl, which reportAll sets just before starting this coroutine.
    /// </summary>
    IEnumerator sentPointsAPI(int gameName)
    {
        Debug.Log("??");
        sentObj objlist = new sentObj();
        using (UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "Fun_GET_SP_CASHSUMMARY_FROMTO?RETAILERID=" + loginID.logedId + "&d1=" + label.text + "&m1=" + label3.text + "&y1=20" + label2.text + "&d2=" + label21.text + "&m2=" + label23.text + "&y2=20" + label22.text))
        {
            Debug.Log(loginID.serverUrl + "Fun_GET_SP_CASHSUMMARY_FROMTO?RETAILERID=" + loginID.logedId + "&d1=" + label.text + "&m1=" + label3.text + "&y1=20" + label2.text + "&d2=" + label21.text + "&m2=" + label23.text + "&y2=20" + label22.text);
            // Requests taking longer than 4 seconds fail and go to the error branch below.
            www.timeout = 4;
            yield return www.SendWebRequest();
            Debug.Log(www.downloadHandler.text);
            // Example: a body of [{...},{...}] becomes
            // {"Fun_GET_SP_CASHSUMMARY_FROMTO_Result":[{...},{...}]}, which matches sentObj.
            string jsn = "{\"Fun_GET_SP_CASHSUMMARY_FROMTO_Result\":" + www.downloadHandler.text + "}";
            // On a network error the scene at index 0 is loaded. This branch leaves scanDone
            // false.
            if (www.error != null)
            {
                loginID.networkError = "Slow Connection Detected";
                Debug.Log("Error" + www.error);
                SceneManager.LoadScene(0);

            }
            else
            {
                objlist = JsonUtility.FromJson<sentObj>(jsn);



                float value;
                // If a value fails to parse, the rest of this server's rows are skipped. Rows and
                // totals added before the failure stay, and scanDone is still set so reportAll
                // moves to the next server.
                try
                {
                    for (int i = 0; i < objlist.Fun_GET_SP_CASHSUMMARY_FROMTO_Result.Length; i++)
                    {
                        GameObject bet = Instantiate(claimallprefab, new Vector3(0, 0, 0), Quaternion.identity);

                        claimData currentClaim = bet.GetComponent<claimData>();
                        // Tags each row with a letter for the server index 0 to 4 it came from.
                        switch (gameName)
                        {
                            case 0:
                                currentClaim.gameName = "A";
                                break;
                            case 1:
                                currentClaim.gameName = "B";
                                break;
                            case 2:
                                currentClaim.gameName = "C";
                                break;
                            case 3:
                                currentClaim.gameName = "D";
                                break;
                            case 4:
                                currentClaim.gameName = "E";
                                break;
                        }
                        Debug.Log(i);
                        // Assigning transform.parent keeps the prefab's world scale, so the local
                        // scale is reset to 1 to fit the panel's layout.
                        bet.transform.parent = claimPanelone.transform;
                        bet.transform.localScale = new Vector3(1f, 1f, 1f);
                        recieveList.Add(currentClaim);

                        currentClaim.gamename.text = currentClaim.gameName;
                        currentClaim.Ticket.text = objlist.Fun_GET_SP_CASHSUMMARY_FROMTO_Result[i].RDATE;
                        // Play and Winning are shown with no decimals, and COMMISSION and Points
                        // with two. So "120.6" shows as "121". printAll later reads qty back with
                        // int.Parse, which only works because this f0 text has no decimal point.
                        value = float.Parse(objlist.Fun_GET_SP_CASHSUMMARY_FROMTO_Result[i].Play);
                        currentClaim.qty.text = value.ToString("f0");
                        value = float.Parse(objlist.Fun_GET_SP_CASHSUMMARY_FROMTO_Result[i].Winning);
                        currentClaim.points.text = value.ToString("f0");
                        value = float.Parse(objlist.Fun_GET_SP_CASHSUMMARY_FROMTO_Result[i].COMMISSION);
                        currentClaim.status.text = value.ToString("f2");
                        value = float.Parse(objlist.Fun_GET_SP_CASHSUMMARY_FROMTO_Result[i].Points);
                        currentClaim.drawpoints.text = value.ToString("f2");
                        // The totals add the unrounded values, so the on-screen totals can differ
                        // from the PDF, which sums the rounded cells. For example, two rows with
                        // Play 1.4 give a total of 2.8 here but a Total Sale of 2 in the PDF.
                        sentPoints += float.Parse(objlist.Fun_GET_SP_CASHSUMMARY_FROMTO_Result[i].Play);
                        winPoints += float.Parse(objlist.Fun_GET_SP_CASHSUMMARY_FROMTO_Result[i].Winning);
                        opPoint += float.Parse(objlist.Fun_GET_SP_CASHSUMMARY_FROMTO_Result[i].Points);
                        commission += float.Parse(objlist.Fun_GET_SP_CASHSUMMARY_FROMTO_Result[i].COMMISSION);
                    }
                    scanDone = true;
                }
                catch
                {
                    scanDone = true;
                }

            }
        }

    }
    /// <summary>
    /// Ledger counterpart of sentPointsAPI. Rows go under claimPanelTwo, and six totals are
    /// updated. JSON parsing happens inside the try, so a malformed body also ends with scanDone
    /// set.
    /// </summary>
    IEnumerator ledgerPointsAPI(int gameName)
    {
        Debug.Log("??");
        ledgerobj objlist = new ledgerobj();
        using (UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "Fun_GET_SP_summarized_ledger?RETAILERID=" + loginID.logedId + "&d1=" + label.text + "&m1=" + label3.text + "&y1=20" + label2.text + "&d2=" + label21.text + "&m2=" + label23.text + "&y2=20" + label22.text))
        {
            Debug.Log(loginID.serverUrl + "Fun_GET_SP_summarized_ledger?RETAILERID=" + loginID.logedId + "&d1=" + label.text + "&m1=" + label3.text + "&y1=20" + label2.text + "&d2=" + label21.text + "&m2=" + label23.text + "&y2=20" + label22.text);
            www.timeout = 4;
            yield return www.SendWebRequest();

            string jsn = "{\"Fun_GET_SP_CASHSUMMARY_FROMTO_Result\":" + www.downloadHandler.text + "}";
            Debug.Log(jsn);
            if (www.error != null)
            {
                loginID.networkError = "Slow Connection Detected";
                Debug.Log("Error" + www.error);
                SceneManager.LoadScene(0);

            }
            else
            {
                try
                {
                    objlist = JsonUtility.FromJson<ledgerobj>(jsn);
                    Debug.Log(objlist.Fun_GET_SP_CASHSUMMARY_FROMTO_Result.Length);

                    float value;

                    for (int i = 0; i < objlist.Fun_GET_SP_CASHSUMMARY_FROMTO_Result.Length; i++)
                    {
                        Debug.Log(i);
                        // Instantiating with a parent places the row straight under claimPanelTwo,
                        // so its scale is not reset by hand as in sentPointsAPI.
                        GameObject bet = Instantiate(claimPrefab, claimPanelTwo);
                        claimData currentClaim = bet.GetComponent<claimData>();
                        switch (gameName)
                        {
                            case 0:
                                currentClaim.gameName = "A";
                                break;
                            case 1:
                                currentClaim.gameName = "B";
                                break;
                            case 2:
                                currentClaim.gameName = "C";
                                break;
                            case 3:
                                currentClaim.gameName = "D";
                                break;
                            case 4:
                                currentClaim.gameName = "E";
                                break;
                        }
                        recieveList.Add(currentClaim);

                        currentClaim.Ticket.text = objlist.Fun_GET_SP_CASHSUMMARY_FROMTO_Result[i].rDATE;


                        // The columns map this way: Purchase goes to qty and opPoint, and
                        // cOMMISSION goes to points and commission. POINT goes to status and
                        // sentPoints. WINNING goes to drawpoints and winPoints. All are shown with
                        // two decimals.
                        value = float.Parse(objlist.Fun_GET_SP_CASHSUMMARY_FROMTO_Result[i].Purchase);
                        opPoint += value;

                        currentClaim.qty.text = value.ToString("f2");
                        value = float.Parse(objlist.Fun_GET_SP_CASHSUMMARY_FROMTO_Result[i].cOMMISSION);
                        commission += value;

                        currentClaim.points.text = value.ToString("f2");
                        value = float.Parse(objlist.Fun_GET_SP_CASHSUMMARY_FROMTO_Result[i].POINT);
                        sentPoints += value;
                        currentClaim.status.text = value.ToString("f2");
                        value = float.Parse(objlist.Fun_GET_SP_CASHSUMMARY_FROMTO_Result[i].WINNING);
                        winPoints += value;
                        currentClaim.drawpoints.text = value.ToString("f2");

                        // NETTOPAYRetailer goes to DrawDate and ntwoCom. NetToPayPer is displayed
                        // but not totalled. NETTOPAY goes to amount and agentPay.
                        value = float.Parse(objlist.Fun_GET_SP_CASHSUMMARY_FROMTO_Result[i].NETTOPAYRetailer);
                        ntwoCom += value;
                        currentClaim.DrawDate.text = value.ToString("f2");

                        value = float.Parse(objlist.Fun_GET_SP_CASHSUMMARY_FROMTO_Result[i].NetToPayPer);
                        currentClaim.drawtime.text = value.ToString("f2");

                        value = float.Parse(objlist.Fun_GET_SP_CASHSUMMARY_FROMTO_Result[i].NETTOPAY);
                        agentPay += value;
                        currentClaim.amount.text = value.ToString("f2");
                        currentClaim.gamename.text = currentClaim.gameName;
                    }
                    scanDone = true;
                }
                catch (Exception e)
                {
                    Debug.Log(e);
                    scanDone = true;
                }
            }
        }

    }
    /// <summary>
    /// Handshake between the report loops and the request coroutines. The loop resets it after
    /// StartCoroutine, and the request sets it when done. This order works because StartCoroutine
    /// runs the request up to its first yield at SendWebRequest, so the flag cannot be set before
    /// it is reset.
    /// </summary>
    private bool scanDone = false;
    /// <summary>
    /// Queries the five servers one after another. A single scanDone flag can track only one
    /// request at a time, so each server must finish before the next starts. After the last, it
    /// shows the totals, re-enables touch and writes the PDF.
    /// </summary>
    IEnumerator reportAll()
    {
        for (int game = 0; game < 5; game++)
        {
            switch (game)
            {
                case 0:
                    // Sets the shared base URL that sentPointsAPI reads when it builds its
                    // request. After the loop it remains at the fifth server's value.
                    loginID.serverUrl = "http://gt1api15.reports.example/Home/";
                    StartCoroutine(sentPointsAPI(game));
                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }
                    break;
                case 1:
                    loginID.serverUrl = "http://gt2api15.reports.example/Home/";
                    StartCoroutine(sentPointsAPI(game));
                    
                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }
                    break;
                case 2:
                    loginID.serverUrl = "http://gt3api15.reports.example/Home/";
                    
                    StartCoroutine(sentPointsAPI(game));
                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }
                    break;
                case 3:
                    loginID.serverUrl = "http://gt4api15.reports.example/Home/";
                    StartCoroutine(sentPointsAPI(game));
                    
                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }
                    break;
                case 4:
                    loginID.serverUrl = "http://gt5api15.reports.example/Home/";
                    StartCoroutine(sentPointsAPI(game));
                    
                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }
                    break;

            }
        }
        // The totals use the default float format, so they are not rounded the way the row cells
        // are.
        totalPlay.text = sentPoints.ToString();
        totalcomision.text = commission.ToString();
        totalOpoint.text = opPoint.ToString();
        totalWin.text = winPoints.ToString();
        touchDisable.SetActive(false);
        printAll();
    }

    /// <summary>
    /// Same sequential pattern as reportAll, but using ledgerPointsAPI. It writes the six ledger
    /// totals and then calls printAllTwo.
    /// </summary>
    IEnumerator reportAllTwo()
    {
        for (int game = 0; game < 5; game++)
        {
            switch (game)
            {
                case 0:
                    loginID.serverUrl = "http://gt1api15.reports.example/Home/";
                    StartCoroutine(ledgerPointsAPI(game));
                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }
                    break;
                case 1:
                    loginID.serverUrl = "http://gt2api15.reports.example/Home/";
                    StartCoroutine(ledgerPointsAPI(game));

                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }
                    break;
                case 2:
                    loginID.serverUrl = "http://gt3api15.reports.example/Home/";

                    StartCoroutine(ledgerPointsAPI(game));
                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }
                    break;
                case 3:
                    loginID.serverUrl = "http://gt4api15.reports.example/Home/";
                    StartCoroutine(ledgerPointsAPI(game));

                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }
                    break;
                case 4:
                    loginID.serverUrl = "http://gt5api15.reports.example/Home/";
                    StartCoroutine(ledgerPointsAPI(game));

                    scanDone = false;
                    while (!scanDone)
                    {
                        yield return null;
                    }
                    break;

            }
        }
        ledgerPlay.text = sentPoints.ToString();
        ledgercomision.text = commission.ToString();
        ledgerPurchase.text = opPoint.ToString();
        ledgerwinning.text = winPoints.ToString();
        ledgerNpCom.text = ntwoCom.ToString();
        ledgerAgent.text = agentPay.ToString();
        touchDisable.SetActive(false);
        printAllTwo();
    }
   
    /// <summary>
    /// Path of the most recently written PDF. PrintFiles prints whichever of printAll or
    /// printAllTwo ran last, and nothing while it is still null.
    /// </summary>
    private string path;
    /// <summary>
    /// Writes the cash-summary PDF, replacing any earlier Ticket.pdf under Application.dataPath. It
    /// uses a 160 by 800 point page with 1-point margins, sized like a narrow receipt.
    /// </summary>
    public void printAll()
    {
        path = Application.dataPath + "/Ticket.pdf";
        if (File.Exists(path))
        {
            File.Delete(path);
        }
        using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
        {
            Document doc = new Document(new Rectangle(160, 800), 1f, 1f, 1f, 1f);
            PdfWriter writer = PdfWriter.GetInstance(doc, fs);
            doc.Open();
            doc.NewPage();
            iTextSharp.text.Font arialFont = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, BaseColor.Black);
            Paragraph para = new Paragraph(String.Format("                        " + loginID.logedId), arialFont);
            para = new Paragraph(String.Format("------------------------------------------------"), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);
            para = new Paragraph(String.Format("Cash Summary"), arialFont);
            para.Alignment = Element.ALIGN_LEFT;

            doc.Add(para);
            para = new Paragraph(String.Format("------------------------------------------------"), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);
            para.Alignment = Element.ALIGN_LEFT;


            para = new Paragraph(String.Format("From Date :" + label.text + "-" + label3.text + "-20" + label2.text), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);
            para = new Paragraph(String.Format("To Date : " + label21.text + "-" + label23.text + "-20" + label22.text), arialFont);

            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);
            para = new Paragraph(String.Format("Print Date: " + DateTime.Now.ToString()), arialFont);

            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);

            para = new Paragraph(String.Format("Retailer ID: " + loginID.logedId), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);
            // Totals are rebuilt from the row texts rather than the running floats. qty is read
            // with int.Parse, and the other columns with float.Parse on their two-decimal text.
            int totBetSale = 0;
            float totWin = 0;
            float totComm = 0;
            float atCount = 0;
            foreach (Transform child in claimPanelone.transform)
            {
                Debug.Log("hdfdh");
                claimData UIInfo = child.GetComponent<claimData>();
                totBetSale += int.Parse(UIInfo.qty.text);
                totWin += float.Parse(UIInfo.points.text);
                totComm += float.Parse(UIInfo.status.text);
                // "Total At Counter" sums the drawpoints column, which holds each row's Points
                // value.
                atCount += float.Parse(UIInfo.drawpoints.text);

            }
            para = new Paragraph(String.Format("-------------------------------------------"), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);
            para = new Paragraph(String.Format("Total Sale: " + totBetSale), arialFont);

            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);
            para = new Paragraph(String.Format("Total Winning: " + totWin), arialFont);


            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);
            para = new Paragraph(String.Format("Total Commision: " + totComm), arialFont);


            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);
            para = new Paragraph(String.Format("-------------------------------------------"), arialFont);


            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);
            para = new Paragraph(String.Format("Total At Counter: " + atCount), arialFont);

            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);

            // Closing the document completes the PDF before the using block disposes the file
            // stream.
            doc.Close();
            writer.Close();
        }
    }
    /// <summary>
    /// Prints the last generated PDF. It returns quietly if no PDF has been written yet or the file
    /// is missing.
    /// </summary>
    public void PrintFiles()
    {
        Debug.Log(path);
        if (path == null)
        {
            return;
        }
        if (File.Exists(path))
        {
            Debug.Log("file found");
        }
        else
        {
            Debug.Log("file not found");
            return;
        }
        try
        {
            // The "Print" verb only works with UseShellExecute set. It hands the file to the
            // operating system's registered handler for PDFs, and any failure to start is only
            // logged.
            System.Diagnostics.ProcessStartInfo printProcessStartInfo = new System.Diagnostics.ProcessStartInfo()
            {
                UseShellExecute = true,
                WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal,
                CreateNoWindow = true,
                FileName = path,
                Verb = "Print"
            };
            System.Diagnostics.Process printProcess = new System.Diagnostics.Process()
            {
                StartInfo = printProcessStartInfo
            };
            printProcess.Start();
        }
        catch (Exception e)
        {
            Debug.Log(e);
        }
    }
    /// <summary>
    /// Writes the ledger PDF to TicketTwo.pdf, using the same page layout and replace-on-write
    /// behavior as printAll.
    /// </summary>
    public void printAllTwo()
    {
        path = Application.dataPath + "/TicketTwo.pdf";
        if (File.Exists(path))
        {
            File.Delete(path);
        }
        using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
        {
            Document doc = new Document(new Rectangle(160, 800), 1f, 1f, 1f, 1f);
            PdfWriter writer = PdfWriter.GetInstance(doc, fs);
            doc.Open();
            doc.NewPage();
            iTextSharp.text.Font arialFont = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, BaseColor.Black);
            Paragraph para = new Paragraph(String.Format("                        " + loginID.logedId), arialFont);
            para = new Paragraph(String.Format("----------------------------------------------"), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);
            para = new Paragraph(String.Format("Summarized Ledger"), arialFont);
            para.Alignment = Element.ALIGN_LEFT;

            doc.Add(para);
            para = new Paragraph(String.Format("----------------------------------------------"), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);
            para.Alignment = Element.ALIGN_LEFT;


            para = new Paragraph(String.Format("From Date :" + label.text + "-" + label3.text + "-20" + label2.text), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);
            para = new Paragraph(String.Format("To Date : " + label21.text + "-" + label23.text + "-20" + label22.text), arialFont);

            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);
            para = new Paragraph(String.Format("Print Date: " + DateTime.Now.ToString()), arialFont);

            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);

            para = new Paragraph(String.Format("Retailer ID: " + loginID.logedId), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);
            // The variable names are reused from printAll with different meanings: totBetSale sums
            // amount (NETTOPAY), totWin sums drawpoints (WINNING) and totComm sums qty (Purchase).
            float totBetSale = 0;
            float totWin = 0;
            float totComm = 0;


            foreach (Transform child in claimPanelTwo.transform)
            {
                claimData UIInfo = child.GetComponent<claimData>();
                totBetSale += float.Parse(UIInfo.amount.text);
                totWin += float.Parse(UIInfo.drawpoints.text);
                totComm += float.Parse(UIInfo.qty.text);

            }
            para = new Paragraph(String.Format("-------------------------------------------"), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);
            // For example, rows with Purchase 100.00 and 50.50 print "Total Purchase Points :
            // 150.5", because the float is printed without a fixed format.
            para = new Paragraph(String.Format("Total Purchase Points : " + totComm), arialFont);

            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);

            para = new Paragraph(String.Format("Total Winning : " + totWin), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);


            para = new Paragraph(String.Format("-------------------------------------------"), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);
            para = new Paragraph(String.Format("Total Net Points : " + totBetSale), arialFont);



            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);
            para = new Paragraph(String.Format("-------------------------------------------"), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);

            doc.Close();
            writer.Close();
        }
    }
}
