/*
 * Builds bet entries for a number-betting panel and stores them in the shared per-group
 * dictionaries at api.TmainLogic.betvalue, with api.TmainLogic.betMoney as the running stake total
 * and betDoubleText as its display. There are two ways in. generateNumbersThree expands the
 * selected digit toggles into three-digit and two-digit combinations for each enabled set, while
 * setRange and indiAdd add typed numbers or ranges and spawn one prefNew row under parentIns per
 * entry. Each entry goes into every one of the first five groups whose groupToggle is on, at the
 * current money value. normalMode, clearMotor and clearNewMotor reset dictionaries, totals and UI;
 * clearMotor acts only while the motor object is active, so it must run before motor is hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class motorMode : MonoBehaviour
{
    [Header("Check boxes")]
    public Toggle allOne;
    public Toggle allTwo;
    public Toggle allTHree;
    /// <summary>
    /// Names of the numbers toggles that were on at the last generateNumbersThree call; the names
    /// are concatenated as written to form keys, so each toggle's name is the text of its digit in
    /// every key.
    /// </summary>
    public List<string> numNames = new List<string>();
    public apiMain api;
    public Toggle[] numbers;
    /// <summary>
    /// filters[0] keeps combinations whose digits are all distinct, filters[1] those with a repeat
    /// (exactly two equal in triples, an equal pair in pairs), and filters[2] triples with all
    /// three equal; only indices 0 to 2 are read.
    /// </summary>
    public Toggle[] filters;
    /// <summary>
    /// sets[0] to sets[4] enable the five outputs of generateNumbersThree: plain triples, triples
    /// with a B suffix, and pairs keyed as ab*, *ab and a*b.
    /// </summary>
    public Toggle[] sets;
    /// <summary>
    /// rangeSets[0] to rangeSets[4] choose which keys indiAdd writes; their rows are labelled STR,
    /// BOX, FP, BP and SP in that order.
    /// </summary>
    public Toggle[] rangeSets;
    /// <summary>
    /// texts[k] lists the keys generated for sets[k], comma separated, and textsTotal[k] shows
    /// count x money = product; both are looped by texts.Length, so textsTotal needs at least as
    /// many entries.
    /// </summary>
    public TextMeshProUGUI[] texts;
    /// <summary>
    /// Highlight images for the stake buttons; setBetMoney shows only the one whose index is the
    /// first character of the clicked button's name.
    /// </summary>
    public GameObject[] ims;
    public TextMeshProUGUI[] textsTotal;
    /// <summary>
    /// Stake added per entry to each group dictionary; reset to 10 in OnEnable and replaced by
    /// setBetMoney.
    /// </summary>
    public int money = 1;
    [Header("Buttons")]
    public Button MotorButton;
    /// <summary>
    /// Row prefab created under parentIns for every manual entry; its first child must carry a
    /// TextMeshProUGUI that receives the row text.
    /// </summary>
    public GameObject prefNew;
    [Header("Range Panel")]
    public GameObject rangePanel;
    public Transform parentIns;
    public TMP_InputField fromRange;
    public TMP_InputField toRange;
    public TMP_InputField NewNum;
    public TMP_InputField qtyRange;
    public TMP_Dropdown selectGroup;
    /// <summary>
    /// Label per group shown on each row, indexed 0 to 4 alongside groupToggle, so it needs at
    /// least five entries.
    /// </summary>
    public string[] groupNames;
    public GameObject disableUpOptions;
    /// <summary>
    /// Each enable resets the stake to 10 and shows ims[3]; other ims are not hidden here, so one
    /// left active by an earlier setBetMoney stays lit as well.
    /// </summary>
    void OnEnable()
    {
        money = 10;
        ims[3].SetActive(true);
    }
    /// <summary>
    /// clearMotor must run before motor is deactivated, because it does nothing unless the motor
    /// object is active in the hierarchy; reversing the order would leave the combination toggles
    /// and lists uncleared.
    /// </summary>
    public void normalMode()
    {
        MotorButton.interactable = true;
        clearMotor();
        clearNewMotor();
        disableUpOptions.SetActive(false);
        api.TmainLogic.multiplier = 10;
        api.TmainLogic.motor.SetActive(false);

    }
    /// <summary>
    /// Leaves the range panel: manual entries and totals are cleared, but the combination toggles
    /// stay as they are because clearMotor is not called.
    /// </summary>
    public void normalModefromRange()
    {
        clearNewMotor();
        api.TmainLogic.multiplier = 10;
        api.TmainLogic.motor.SetActive(false);
    }

    /// <summary>
    /// Copies the master toggle onto each item; setting isOn on a Unity Toggle also fires its
    /// onValueChanged listeners.
    /// </summary>
    public void allNumbers()
    {
        for (int i = 0; i < numbers.Length; i++)
        {
            numbers[i].isOn = allOne.isOn;
        }
    }
    public void allGroups()
    {
        for (int i = 0; i < sets.Length; i++)
        {
            sets[i].isOn = allTwo.isOn;
        }
    }
    public void allGroupsRange()
    {
        for (int i = 0; i < rangeSets.Length; i++)
        {
            rangeSets[i].isOn = allTHree.isOn;
        }
    }
    /// <summary>
    /// Rebuilds the combination bet from scratch: totals and every group dictionary are emptied
    /// first, so keys added by setRange or indiAdd are dropped too. Triples run over ordered index
    /// triples with repetition, n cubed iterations for n selected names; with names 1, 2, 3 and
    /// only filters[0] on, set 0 yields the six permutations 123, 132, 213, 231, 312 and 321.
    /// </summary>
    public void generateNumbersThree()
    {
        int totalNumCount = 0;
        api.TmainLogic.betMoney = 0;
        string AllNum;
        for (int j = 0; j < api.TmainLogic.betvalue.Length; j++)
        {

            api.TmainLogic.betvalue[j].Clear();
        }
        //setting all panels to empty
        for (int t = 0; t < texts.Length; t++)
        {
            textsTotal[t].text = "";
            texts[t].text = "";
        }
        AllNum = "";
        // numNames is rebuilt on every call, in numbers array order, which fixes the order keys
        // appear in the lists.
        numNames.Clear();
        //getting all selected numers
        for (int i = 0; i < numbers.Length; i++)
        {

            if (numbers[i].isOn == true)
            {
                numNames.Add(numbers[i].name);
            }

        }
        //First 3D
        if (sets[0].isOn)
        {
            // Keys are digits of names in positions i, j, k, so the same digits in another order
            // form a different key.
            for (int i = 0; i < numNames.Count; i++)
            {
                for (int j = 0; j < numNames.Count; j++)
                {
                    for (int k = 0; k < numNames.Count; k++)
                    {
                        // The three branches never overlap: an all-equal triple fails both later
                        // tests, so with filters[2] off it is skipped. With names 1 and 2 and
                        // filters[1] on, the keys are 112, 121, 122, 211, 212 and 221.
                        if (filters[2].isOn == true && numNames[i] == numNames[j] && numNames[j] == numNames[k])
                        {
                            AllNum = numNames[i] + numNames[j] + numNames[k];
                                for (int z = 0; z < 5; z++)
                                {
                                    // Writes the key into each selected group among the first
                                    // five; a key already present is left unchanged and not
                                    // charged again, so betMoney counts each distinct key once per
                                    // group.
                                    if(api.TmainLogic.groupToggle[z].isOn==true)
                                    {
                                    if (!api.TmainLogic.betvalue[z].ContainsKey(AllNum))
                            {
                                    api.TmainLogic.betvalue[z].Add(AllNum, money);
                                    api.TmainLogic.betMoney += money;
                                }
                                        }
                                    }
                                // The list and totalNumCount grow for every generated key however
                                // many groups received it, so textsTotal shows the stake for one
                                // group: with two groups on, six keys and money 10 it reads
                                // 6x10=60 while betMoney grows by 120.
                                texts[0].text = texts[0].text + AllNum + ",";
                            totalNumCount++;
                        }

                        else
                        {
                            if (filters[1].isOn == true && ((numNames[i] == numNames[j] && numNames[j] != numNames[k]) ||
                                (numNames[j] == numNames[k] && numNames[i] != numNames[k]) || (numNames[i] == numNames[k] && numNames[i] != numNames[j])))
                            {
                                AllNum = numNames[i] + numNames[j] + numNames[k];
                                for (int z = 0; z < 5; z++)
                                {
                                    if (api.TmainLogic.groupToggle[z].isOn == true)
                                    {
                                        if (!api.TmainLogic.betvalue[z].ContainsKey(AllNum))
                                        {
                                            api.TmainLogic.betvalue[z].Add(AllNum, money);
                                            api.TmainLogic.betMoney += money;
                                        }
                                    }
                                }
                                texts[0].text = texts[0].text + AllNum + ",";
                                totalNumCount++;
                            }
                            else
                            {
                                if (filters[0].isOn == true && numNames[i] != numNames[j] && numNames[i] != numNames[k] && numNames[j] != numNames[k])
                                {
                                    AllNum = numNames[i] + numNames[j] + numNames[k];
                                    for (int z = 0; z < 5; z++)
                                    {
                                        if (api.TmainLogic.groupToggle[z].isOn == true)
                                        {
                                            if (!api.TmainLogic.betvalue[z].ContainsKey(AllNum))
                                            {
                                                api.TmainLogic.betvalue[z].Add(AllNum, money);
                                                api.TmainLogic.betMoney += money;
                                            }
                                        }
                                    }
                                    texts[0].text = texts[0].text + AllNum + ",";
                                    totalNumCount++;
                                }
                            }
                        }
                    }
                }
            }
            Debug.Log(api.TmainLogic.betMoney);
            // The line shows count, stake and their product; with 6 keys at money 10 it reads
            // 6x10=60.
            textsTotal[0].text = totalNumCount.ToString() + "x" + money.ToString() + "=" + (totalNumCount * money).ToString();
        }
        // The counter is reset between sets so each textsTotal line reports only its own set's
        // keys.
        totalNumCount = 0;
        //Second
        if (sets[1].isOn)
        {
            for (int i = 0; i < numNames.Count; i++)
            {
                for (int j = 0; j < numNames.Count; j++)
                {
                    for (int k = 0; k < numNames.Count; k++)
                    {
                        if (filters[2].isOn == true && numNames[i] == numNames[j] && numNames[j] == numNames[k])
                        {
                            // Same triple enumeration and filters as set 0, but keys end in B so
                            // they sit beside the plain keys in the same dictionaries.
                            AllNum = numNames[i] + numNames[j] + numNames[k] + "B";
                            for (int z = 0; z < 5; z++)
                            {
                                if (api.TmainLogic.groupToggle[z].isOn == true)
                                {
                                    if (!api.TmainLogic.betvalue[z].ContainsKey(AllNum))
                                    {
                                        api.TmainLogic.betvalue[z].Add(AllNum, money);
                                        api.TmainLogic.betMoney += money;
                                    }
                                }
                            }
                            texts[1].text = texts[1].text + AllNum + ",";
                            totalNumCount++;
                        }

                        else
                        {
                            if (filters[1].isOn == true && ((numNames[i] == numNames[j] && numNames[j] != numNames[k]) ||
                                (numNames[j] == numNames[k] && numNames[i] != numNames[k]) || (numNames[i] == numNames[k] && numNames[i] != numNames[j])))
                            {
                                AllNum = numNames[i] + numNames[j] + numNames[k] + "B";
                                for (int z = 0; z < 5; z++)
                                {
                                    if (api.TmainLogic.groupToggle[z].isOn == true)
                                    {
                                        if (!api.TmainLogic.betvalue[z].ContainsKey(AllNum))
                                        {
                                            api.TmainLogic.betvalue[z].Add(AllNum, money);
                                            api.TmainLogic.betMoney += money;
                                        }
                                    }
                                }
                                texts[1].text = texts[1].text + AllNum + ",";
                                totalNumCount++;
                            }
                            else
                            {
                                if (filters[0].isOn == true && numNames[i] != numNames[j] && numNames[i] != numNames[k] && numNames[j] != numNames[k])
                                {
                                    AllNum = numNames[i] + numNames[j] + numNames[k] + "B";
                                    for (int z = 0; z < 5; z++)
                                    {
                                        if (api.TmainLogic.groupToggle[z].isOn == true)
                                        {
                                            if (!api.TmainLogic.betvalue[z].ContainsKey(AllNum))
                                            {
                                                api.TmainLogic.betvalue[z].Add(AllNum, money);
                                                api.TmainLogic.betMoney += money;
                                            }
                                        }
                                    }
                                    texts[1].text = texts[1].text + AllNum + ",";
                                    totalNumCount++;
                                }
                            }
                        }
                    }
                }
            }
            Debug.Log(api.TmainLogic.betMoney);
            textsTotal[1].text = totalNumCount.ToString() + "x" + money.ToString() + "=" + (totalNumCount * money).ToString();
        }
        totalNumCount = 0;
        //Third
        if (sets[2].isOn)
        {
            for (int i = 0; i < numNames.Count; i++)
            {
                for (int j = 0; j < numNames.Count; j++)
                {

                    // Pairs read only filters[1] for equal digits, such as 11*, and filters[0] for
                    // distinct digits; filters[2] has no effect here. n selected names give n
                    // times n ordered pairs, n of them equal.
                    if (filters[1].isOn == true && numNames[i] == numNames[j])
                    {
                        AllNum = numNames[i] + numNames[j] + "*";
                        for (int z = 0; z < 5; z++)
                        {
                            if (api.TmainLogic.groupToggle[z].isOn == true)
                            {
                                if (!api.TmainLogic.betvalue[z].ContainsKey(AllNum))
                                {
                                    api.TmainLogic.betvalue[z].Add(AllNum, money);
                                    api.TmainLogic.betMoney += money;
                                }
                            }
                        }
                        texts[2].text = texts[2].text + AllNum + ",";
                        totalNumCount++;
                    }
                    else
                    {
                        if (filters[0].isOn == true && numNames[i] != numNames[j])
                        {
                            AllNum = numNames[i] + numNames[j] + "*";
                            for (int z = 0; z < 5; z++)
                            {
                                if (api.TmainLogic.groupToggle[z].isOn == true)
                                {
                                    if (!api.TmainLogic.betvalue[z].ContainsKey(AllNum))
                                    {
                                        api.TmainLogic.betvalue[z].Add(AllNum, money);
                                        api.TmainLogic.betMoney += money;
                                    }
                                }
                            }
                            texts[2].text = texts[2].text + AllNum + ",";
                            totalNumCount++;
                        }
                    }

                }
            }
            textsTotal[2].text = totalNumCount.ToString() + "x" + money.ToString() + "=" + (totalNumCount * money).ToString();
        }
        totalNumCount = 0;
        //Fourth
        if (sets[3].isOn)
        {
            for (int i = 0; i < numNames.Count; i++)
            {
                for (int j = 0; j < numNames.Count; j++)
                {

                    if (filters[1].isOn == true && numNames[i] == numNames[j])
                    {
                        // Same pair enumeration with the wildcard in front, so digits 1 and 2 give
                        // *12.
                        AllNum = "*" + numNames[i] + numNames[j];
                        for (int z = 0; z < 5; z++)
                        {
                            if (api.TmainLogic.groupToggle[z].isOn == true)
                            {
                                if (!api.TmainLogic.betvalue[z].ContainsKey(AllNum))
                                {
                                    api.TmainLogic.betvalue[z].Add(AllNum, money);
                                    api.TmainLogic.betMoney += money;
                                }
                            }
                        }
                        texts[3].text = texts[3].text + AllNum + ",";
                        totalNumCount++;
                    }
                    else
                    {
                        if (filters[0].isOn == true && numNames[i] != numNames[j])
                        {
                            AllNum = "*" + numNames[i] + numNames[j];
                            for (int z = 0; z < 5; z++)
                            {
                                if (api.TmainLogic.groupToggle[z].isOn == true)
                                {
                                    if (!api.TmainLogic.betvalue[z].ContainsKey(AllNum))
                                    {
                                        api.TmainLogic.betvalue[z].Add(AllNum, money);
                                        api.TmainLogic.betMoney += money;
                                    }
                                }
                            }
                            texts[3].text = texts[3].text + AllNum + ",";
                            totalNumCount++;
                        }
                    }
                }
            }
            textsTotal[3].text = totalNumCount.ToString() + "x" + money.ToString() + "=" + (totalNumCount * money).ToString();
        }
        totalNumCount = 0;
        //Fifth

        if (sets[4].isOn)
        {
            for (int i = 0; i < numNames.Count; i++)
            {
                for (int j = 0; j < numNames.Count; j++)
                {

                    if (filters[1].isOn == true && numNames[i] == numNames[j])
                    {
                        // Wildcard between the two digits, so digits 1 and 2 give 1*2.
                        AllNum = numNames[i] + "*" + numNames[j];
                        for (int z = 0; z < 5; z++)
                        {
                            if (api.TmainLogic.groupToggle[z].isOn == true)
                            {
                                if (!api.TmainLogic.betvalue[z].ContainsKey(AllNum))
                                {
                                    api.TmainLogic.betvalue[z].Add(AllNum, money);
                                    api.TmainLogic.betMoney += money;
                                }
                            }
                        }
                        texts[4].text = texts[4].text + AllNum + ",";
                        totalNumCount++;
                    }
                    else
                    {
                        if (filters[0].isOn == true && numNames[i] != numNames[j])
                        {
                            AllNum = numNames[i] + "*" + numNames[j];
                            for (int z = 0; z < 5; z++)
                            {
                                if (api.TmainLogic.groupToggle[z].isOn == true)
                                {
                                    if (!api.TmainLogic.betvalue[z].ContainsKey(AllNum))
                                    {
                                        api.TmainLogic.betvalue[z].Add(AllNum, money);
                                        api.TmainLogic.betMoney += money;
                                    }
                                }
                            }
                            texts[4].text = texts[4].text + AllNum + ",";
                            totalNumCount++;
                        }
                    }
                }
            }
            textsTotal[4].text = totalNumCount.ToString() + "x" + money.ToString() + "=" + (totalNumCount * money).ToString();
        }
        // The display shows betMoney summed across all five sets and all selected groups, not the
        // per-set textsTotal figures.
        api.TmainLogic.betDoubleText.text = api.TmainLogic.betMoney.ToString();
    }

    /// <summary>
    /// Reads the stake from the name of the UI object that raised the click: the first character
    /// picks the ims highlight and the rest is the amount, so a name of 250 shows ims[2] and sets
    /// money to 50. int.Parse throws if either part is not a number.
    /// </summary>
    public void setBetMoney()
    {
         Debug.Log(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
        int highlight= int.Parse(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name[0].ToString());
        money =int.Parse(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name.Substring(1));
        // Every highlight is hidden before the chosen one is shown, so exactly one stays lit after
        // the call.
        for(int i = 0; i < ims.Length;i++)
        {
            ims[i].SetActive(false);
        }
        ims[highlight].SetActive(true);
    }
    /// <summary>
    /// Returns without any change unless the motor object is active in the hierarchy. Of the group
    /// dictionaries it clears only the one at copyGroup, and allTHree and rangeSets keep their
    /// state.
    /// </summary>
    public void clearMotor()
    {
        if (api.TmainLogic.motor.gameObject.activeInHierarchy == true)
        {
            for (int i = 0; i < texts.Length; i++)
            {
                texts[i].text = "";
                textsTotal[i].text = "";
            }
            for (int i = 0; i < numbers.Length; i++)
            {
                numbers[i].isOn = false;
            }
            for (int i = 0; i < sets.Length; i++)
            {
                sets[i].isOn = false;
            }
            for (int i = 0; i < filters.Length; i++)
            {
                filters[i].isOn = false;
            }
            allOne.isOn = false;
            allTwo.isOn = false;
            api.TmainLogic.betMoney = 0;
            api.TmainLogic.betDoubleText.text = api.TmainLogic.betMoney.ToString();
            api.TmainLogic.betvalue[api.TmainLogic.copyGroup].Clear();
        }
    }
    /// <summary>
    /// Both fields must hold exactly three characters and from must be strictly below to; an equal
    /// or reversed range adds nothing and keeps the typed text. The length check does not ensure
    /// digits, so int.Parse throws on non-numeric text.
    /// </summary>
    public void setRange()
    {

        if (fromRange.text.Length == 3 && toRange.text.Length == 3)
        {
            int rangeFrom = 0; int rangeTo = 0;
            rangeFrom = int.Parse(fromRange.text);
            rangeTo = int.Parse(toRange.text);
            if (rangeFrom < rangeTo)
            {
                string num = "";
                // The range is inclusive: 100 to 102 with two groups on gives three numbers times
                // two groups, six rows, and betMoney grows by six times money.
                for (int i = rangeFrom; i <= rangeTo; i++)
                {
                    //DirectNum
                    if (selectGroup.value == 0)
                    {
                        // Parsing drops leading zeros, so they are restored here: 7 becomes 007
                        // and 42 becomes 042, matching the three-digit keys used elsewhere.
                        num = i.ToString();
                        if (num.Length == 1)
                        {
                            num = "00" + num;
                        }
                        else if (num.Length == 2)
                        {
                            num = "0" + num;
                        }
                        for (int j = 0; j < 5; j++)
                        {
                            if (api.TmainLogic.groupToggle[j].isOn == true)
                            {
                                // Unlike generateNumbersThree, a repeated key accumulates: its
                                // stake grows by money and betMoney is charged again.
                                if (api.TmainLogic.betvalue[j].ContainsKey(num.ToString()))
                                {
                                    api.TmainLogic.betvalue[j][num] += money;
                                    api.TmainLogic.betMoney += money;
                                }
                                else
                                {
                                    api.TmainLogic.betvalue[j].Add(num, money);
                                    api.TmainLogic.betMoney += money;
                                }
                                // Row text is four lines: the number, the dropdown's option label,
                                // the stake and the group name.
                                TextMeshProUGUI tex = Instantiate(prefNew, parentIns).transform.GetChild(0).GetComponent<TextMeshProUGUI>();
                                Debug.Log(num);
                                tex.text = num + "\n" + selectGroup.options[selectGroup.value].text + "\n" + money.ToString() + "\n" + groupNames[j];
                            }
                        }
                    }
                    else
                    {
                        //Box
                        num = i.ToString();
                        if (num.Length == 1)
                        {
                            num = "00" + num;
                        }
                        else if (num.Length == 2)
                        {
                            num = "0" + num;
                        }
                        for (int j = 0; j < 5; j++)
                        {
                            if (api.TmainLogic.groupToggle[j].isOn == true)
                            {
                                // Box entries use the B suffix key, while their rows show the
                                // number without it.
                                if (api.TmainLogic.betvalue[j].ContainsKey(num + "B"))
                                {
                                    api.TmainLogic.betvalue[j][num + "B"] += money;
                                    api.TmainLogic.betMoney += money;
                                }
                                else
                                {
                                    api.TmainLogic.betvalue[j].Add(num + "B", money);
                                    api.TmainLogic.betMoney += money;
                                }
                                TextMeshProUGUI tex = Instantiate(prefNew, parentIns).transform.GetChild(0).GetComponent<TextMeshProUGUI>();
                                Debug.Log(num);
                                tex.text = num + "\n" + selectGroup.options[selectGroup.value].text + "\n" + money.ToString() + "\n" + groupNames[j];
                            }
                        }
                    }

                    // The display is refreshed after each number in the range rather than once at
                    // the end.
                    api.TmainLogic.betDoubleText.text = api.TmainLogic.betMoney.ToString();
                }
                // Inputs are cleared only when a range was accepted.
                fromRange.text = null;
                toRange.text = null;
            }
        }
    }
    /// <summary>
    /// twoDigits holds when neither straight nor box is chosen and at least one of front, back or
    /// sides is, so NewNum must then have two characters; otherwise it must have three. With no
    /// rangeSets on, a three-character entry is accepted, adds nothing, and is still cleared.
    /// </summary>
    public void indiAdd()
    {
        bool twoDigits;
        twoDigits = ((rangeSets[0].isOn == false && rangeSets[1].isOn == false) && ((rangeSets[2].isOn == true || rangeSets[3].isOn == true || rangeSets[4].isOn == true)));
        int num = 3;
        if (twoDigits == true)
        {
            num = 2;
        }
        if (NewNum.text.Length == num)
        {
            string num2;
            for (int j = 0; j < 5; j++)
            {
                if (api.TmainLogic.groupToggle[j].isOn == true)
                {
                    //BetString
                    if (rangeSets[0].isOn == true)
                    {
                        // Straight keys use the typed text as is; an existing key has its stake
                        // raised by money rather than being replaced.
                        if (api.TmainLogic.betvalue[j].ContainsKey(NewNum.text))
                        {
                            api.TmainLogic.betvalue[j][NewNum.text] += money;
                            api.TmainLogic.betMoney += money;
                        }
                        else
                        {
                            api.TmainLogic.betMoney += money;
                            api.TmainLogic.betvalue[j].Add(NewNum.text.ToString(), money);
                        }
                        // One row is made per chosen bet kind per group, so straight and box on
                        // with three groups create six rows.
                        TextMeshProUGUI tex = Instantiate(prefNew, parentIns).transform.GetChild(0).GetComponent<TextMeshProUGUI>();
                        tex.text = NewNum.text + "\nSTR" + "\n" + money.ToString() + "\n" + groupNames[j];
                    }
                    //BetBox
                    if (rangeSets[1].isOn == true)
                    {
                        if (api.TmainLogic.betvalue[j].ContainsKey(NewNum.text + "B"))
                        {
                            api.TmainLogic.betvalue[j][NewNum.text + "B"] += money;
                            api.TmainLogic.betMoney += money;
                        }
                        else
                        {
                            api.TmainLogic.betvalue[j].Add(NewNum.text + "B", money);
                            api.TmainLogic.betMoney += money;
                        }
                        TextMeshProUGUI tex = Instantiate(prefNew, parentIns).transform.GetChild(0).GetComponent<TextMeshProUGUI>();
                        tex.text = NewNum.text + "\nBOX" + "\n" + money.ToString() + "\n" + groupNames[j];
                    }
                    //BetFront
                    if (rangeSets[2].isOn == true)
                    {
                            // Front keys keep the first two characters: 123 gives 12*, and a
                            // two-character entry 12 gives 12* too.
                            if(twoDigits==true)
                        num2 = NewNum.text + "*";
                        else
                            num2 = NewNum.text.Substring(0,2) + "*";

                        if (api.TmainLogic.betvalue[j].ContainsKey(num2))
                        {
                            api.TmainLogic.betvalue[j][num2] += money;
                            api.TmainLogic.betMoney += money;
                        }
                        else
                        {
                            api.TmainLogic.betvalue[j].Add(num2, money);
                            api.TmainLogic.betMoney += money;
                        }
                        TextMeshProUGUI tex = Instantiate(prefNew, parentIns).transform.GetChild(0).GetComponent<TextMeshProUGUI>();
                        tex.text = num2 + "\nFP" + "\n" + money.ToString() + "\n" + groupNames[j];
                    }
                    //BetBack
                    if (rangeSets[3].isOn == true)
                    {
// Back keys keep the last two characters: 123 gives *23, and a two-character entry 45 gives *45.
if(twoDigits==true)
                        num2 = "*" + NewNum.text;
                    else
                        num2 = "*" + NewNum.text.Substring(1,2);
                        if (api.TmainLogic.betvalue[j].ContainsKey(num2))
                        {
                            api.TmainLogic.betvalue[j][num2] += money;
                            api.TmainLogic.betMoney += money;
                        }
                        else
                        {
                            api.TmainLogic.betvalue[j].Add(num2, money);
                            api.TmainLogic.betMoney += money;
                        }
                        TextMeshProUGUI tex = Instantiate(prefNew, parentIns).transform.GetChild(0).GetComponent<TextMeshProUGUI>();
                        tex.text = num2 + "\nBP" + "\n" + money.ToString() + "\n" + groupNames[j];
                    }
                    //BetSides
                    if (rangeSets[4].isOn == true)
                    {
                        // Sides keys keep the outer characters: 123 gives 1*3, and a two-character
                        // entry 45 gives 4*5.
                        if(twoDigits==true)
                        num2 = NewNum.text[0].ToString() + "*" + NewNum.text[1];
                        else
                         num2 = NewNum.text[0].ToString() + "*" + NewNum.text[2];

                        if (api.TmainLogic.betvalue[j].ContainsKey(num2))
                        {
                            api.TmainLogic.betvalue[j][num2] += money;
                            api.TmainLogic.betMoney += money;
                        }
                        else
                        {
                            api.TmainLogic.betvalue[j].Add(num2, money);
                            api.TmainLogic.betMoney += money;
                        }
                        TextMeshProUGUI tex = Instantiate(prefNew, parentIns).transform.GetChild(0).GetComponent<TextMeshProUGUI>();
                        tex.text = num2 + "\nSP" + "\n" + money.ToString() + "\n" + groupNames[j];
                    }
                }
            }

            // The display is updated once after every kind and group has been added.
            api.TmainLogic.betDoubleText.text = api.TmainLogic.betMoney.ToString();
            NewNum.text = null;
        }
    }
    /// <summary>
    /// Clears the combination UI first, which takes effect only if motor is active, then shows the
    /// range panel and disableUpOptions.
    /// </summary>
    public void NewMotoOpen()
    {
        clearMotor();
        disableUpOptions.SetActive(true);
        rangePanel.SetActive(true);
    }
    /// <summary>
    /// Clears every group dictionary, not just copyGroup, so all bets from both entry paths are
    /// removed along with the rows and inputs.
    /// </summary>
    public void clearNewMotor()
    {
        for (int j = 0; j < api.TmainLogic.betvalue.Length; j++)
        {

            api.TmainLogic.betvalue[j].Clear();
        }
        // Destroy is deferred to the end of the frame, so removing children while iterating
        // parentIns does not disturb the loop.
        foreach (Transform at in parentIns.transform)
        {
            Destroy(at.gameObject);
        }
        NewNum.text = null;
        toRange.text = null;
        fromRange.text = null;
        // Only the master range toggle is turned off; the individual rangeSets toggles keep their
        // state.
        allTHree.isOn = false;
        api.TmainLogic.betMoney = 0;
        api.TmainLogic.betDoubleText.text = api.TmainLogic.betMoney.ToString();
        api.TmainLogic.betvalue[api.TmainLogic.copyGroup].Clear();
    }
}
