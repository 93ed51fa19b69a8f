using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System.Linq;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Shows draw results for the chosen date on four panels. Each panel fetches from its own endpoint
/// and refills its own container.
/// </summary>
public class resultApk : MonoBehaviour
{
    /// <summary>
    /// JsonUtility maps by field name, so these names must match the response keys exactly.
    /// </summary>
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
    /// <summary>
    /// JsonUtility cannot read a top-level array, so array responses are wrapped under the key
    /// api_result before parsing.
    /// </summary>
    [System.Serializable]
    public class resultsApi
    {
        public resultApi[] api_result;
    }

    public List<int> dayContain = new List<int>();

    public Transform[] formParents;

    public GameObject belnorioPref;
    public GameObject hockeyPref;
    public GameObject footballPref;
    public GameObject cardPref;
    public GameObject[] parents;
    public Dictionary<string, string> resultsData = new Dictionary<string, string>();
    public TMP_Dropdown month;
    public TMP_Dropdown day;
    public TMP_Dropdown year;
    public TextMeshProUGUI label;
    public List<string> results = new List<string>();
    public string[] splitarray;
    public Sprite[] cardImageRef;

    /// <summary>
    /// Index of the open panel (0 to 3), reused by dateChange. It starts at 0, matching the panel
    /// Start loads.
    /// </summary>
    public int h;

    void Start()
    {
        resultsOpen();
    }

    public Button[] games;


    string urlOne = "http://g1api15.results.example/Home/";
    string urlTwo = "http://g2api15.results.example/Home/";
    string urlThree = "http://g3api15.results.example/Home/";
    string urlFour = "http://g5api15.results.example/Home/";


    public void openPanels()
    {
        // formParents needs at least as many entries as parents.
        for (int i = 0; i < parents.Length; i++)
        {
            foreach (Transform child in formParents[i])
            {
                Destroy(child.gameObject);
            }
            parents[i].SetActive(false);
        }

        for (int i = 0; i < games.Length; i++)
        {
            games[i].interactable = true;
        }

        // The clicked button's name is the panel index. Names must be integers 0 to 3, or
        // int.Parse throws and the indexing fails.
        h = int.Parse(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
        parents[h].SetActive(true);
        games[h].interactable = false;
        switch (h)
        {
            case 0:
                StartCoroutine(resultsFunc());
                break;
            case 1:
                StartCoroutine(otherResultsFunc());
                break;
            case 2:
                StartCoroutine(otherResultsFuncFootball());
                break;
            case 3:
                StartCoroutine(otherResultsFuncCard());
                break;
        }
    }


    public void resultsOpen()
    {
        // Month indices run 0 to 11. Months listed in dayContain get 31 day options, and all
        // others get 30.
        month.value = System.DateTime.Now.Month - 1;
        if (dayContain.Contains(month.value))
        {
            day.ClearOptions();
            for (int i = 1; i < 32; i++)
            {
                if (i < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + i.ToString()));
                    continue;
                }
                day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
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
                    continue;
                }
                day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
            }
        }
        day.value = System.DateTime.Now.Day - 1;
        // On the 1st the value may already be 0, so assigning it does not refresh the caption. The
        // label is then set directly.
        if (day.value == 0)
        {
            label.text = "1";
        }
        StartCoroutine(resultsFunc());
    }

    public void Exit()
    {
        Application.Quit();
    }

    public void dateChange()
    {
        switch (h)
        {
            case 0:
                StartCoroutine(resultsFunc());
                break;
            case 1:
                StartCoroutine(otherResultsFunc());
                break;
            case 2:
                StartCoroutine(otherResultsFuncFootball());
                break;
            case 3:
                StartCoroutine(otherResultsFuncCard());
                break;
        }
    }

    IEnumerator resultsFunc()
    {
        resultsApi result = new resultsApi();

        // The query date is "20" plus the year text, then month and day. For example, year "24",
        // month "03" and day "07" give 2024-03-07.
        var req = UnityWebRequest.Get(urlOne + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        Debug.Log(urlOne + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        yield return req.SendWebRequest();
        string jsonArray = "{\"api_result\":" + req.downloadHandler.text + "}";
        Debug.Log(jsonArray);
        // Any request error leaves this screen by loading scene 0 with a message.
        if (req.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + req.error);
            SceneManager.LoadScene(0);

        }
        else
        {
            result = JsonUtility.FromJson<resultsApi>(jsonArray);

            string temp = "";

            List<string> firstTime = new List<string>();

            results.Clear();
            resultsData.Clear();

            for (int i = 0; i < result.api_result.Length; i++)
            {
                for (int j = i; j < i + 1; j++)
                {
                    temp += result.api_result[j].result;
                }
                firstTime.Add(result.api_result[i].drawtime);
                temp = "";
            }

            // Entries are split by alternating index. With five entries, result0 gets 0, 2 and 4,
            // and result1 gets 1 and 3. Each entry is prefixed with "(" so it can be split apart
            // later.
            for (int initial = 0; initial < 2; initial++)
            {
                Debug.Log(initial);
                for (int i = initial; i < result.api_result.Length; i = i + 2)
                {

                    temp += "(" + "  " + result.api_result[i].drawtime;
                    temp += result.api_result[i].result;

                }
                // Add throws on a duplicate key; the Clear above keeps "result0" and "result1"
                // fresh on each fetch.
                resultsData.Add("result" + initial.ToString(), temp);
                temp = "";
            }

            indiresultPress();

            
        }



    }
    public void indiresultPress()
    {

        foreach (Transform child in formParents[0])
        {
            Destroy(child.gameObject);
        }
        foreach (Transform child in formParents[1])
        {
            Destroy(child.gameObject);
        }

        results.Clear();
        int s = 0;
        indiResultsSep indi = null;
        splitarray = null;


        for (int l = 0; l < 2; l++)
        {
            // The text before the first "(" is empty, so the loop starts at index 1.
            splitarray = resultsData["result" + l.ToString()].Split('(');

            for (int i = 1; i < splitarray.Length; i++)
            {
                var one = splitarray[i].Split(',');
                if (l == 0)
                {
                    indi = Instantiate(belnorioPref, formParents[0]).GetComponent<indiResultsSep>();
                }
                else
                {
                    indi = Instantiate(belnorioPref, formParents[1]).GetComponent<indiResultsSep>();
                }


                for (int j = 0; j < one.Length; j++)
                {
                    if (j > 0)
                    {
                        one[j] = one[j].TrimStart();
                    }

                    results.Add(one[j]);

                }

                foreach (string thing in results)
                {
                    // A digit as the second character marks a number piece, and only its last two
                    // characters are shown. The leading piece starts with two spaces and becomes
                    // the heading. Any piece shorter than two characters throws.
                    if (int.TryParse(thing[1].ToString(), out s) == true)
                    {
                        indi.nums[1].text += thing.Substring(thing.Length - 2) + " ";
                    }
                    else
                    {
                        indi.nums[0].text = thing;
                    }

                }
                results.Clear();
            }
        }
    }

    IEnumerator otherResultsFunc()
    {

        resultsApi result = new resultsApi();

        var req = UnityWebRequest.Get(urlTwo + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        Debug.Log(urlTwo + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        yield return req.SendWebRequest();
        string jsonArray = "{\"api_result\":" + req.downloadHandler.text + "}";
        Debug.Log(jsonArray);

        if (req.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + req.error);
            SceneManager.LoadScene(0);

        }
        else
        {
            result = JsonUtility.FromJson<resultsApi>(jsonArray);
            foreach (Transform child in formParents[2])
            {
                Destroy(child.gameObject);
            }
            indiResultsSepOne indi;
            for (int i = 0; i < result.api_result.Length; i++)
            {
                indi = Instantiate(hockeyPref, formParents[2]).GetComponent<indiResultsSepOne>();
                // Drops the first three characters of result, which must be at least three long.
                indi.nums.text = result.api_result[i].drawtime + "      " + result.api_result[i].result.Substring(3);
            }
        }
    }

    IEnumerator otherResultsFuncCard()
    {

        resultsApi result = new resultsApi();

        var req = UnityWebRequest.Get(urlFour + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        Debug.Log(urlFour + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        yield return req.SendWebRequest();

        if (req.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + req.error);
            SceneManager.LoadScene(0);

        }
        else
        {
            // Unlike the other endpoints, this response is parsed unwrapped, so it must already be
            // an object with an api_result field.
            result = JsonUtility.FromJson<resultsApi>(req.downloadHandler.text);
            foreach (Transform child in formParents[4])
            {
                Destroy(child.gameObject);
            }
            indiResultAtwo indi;
            for (int i = 0; i < result.api_result.Length; i++)
            {
                indi = Instantiate(cardPref, formParents[4]).GetComponent<indiResultAtwo>();
                indi.nums.text = result.api_result[i].drawtime;
                // Characters 4 and 5 of result are read as an index into cardImageRef. For
                // example, "07" selects element 7. A non-numeric pair or an index past the array's
                // end throws.
                indi.image.sprite = cardImageRef[int.Parse(result.api_result[i].result.Substring(4, 2))];
            }
        }
    }

    IEnumerator otherResultsFuncFootball()
    {

        resultsApi result = new resultsApi();

        var req = UnityWebRequest.Get(urlThree + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        Debug.Log(urlThree + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        yield return req.SendWebRequest();
        string jsonArray = "{\"api_result\":" + req.downloadHandler.text + "}";

        if (req.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + req.error);
            SceneManager.LoadScene(0);
        }
        else
        {
            result = JsonUtility.FromJson<resultsApi>(jsonArray);
            foreach (Transform child in formParents[3])
            {
                Destroy(child.gameObject);
            }
            indiResultsSepOne indi;
            for (int i = 0; i < result.api_result.Length; i++)
            {
                indi = Instantiate(footballPref, formParents[3]).GetComponent<indiResultsSepOne>();
                indi.nums.text = result.api_result[i].drawtime + "        " + result.api_result[i].result.Substring(4,2);
            }
        }
    }


}
