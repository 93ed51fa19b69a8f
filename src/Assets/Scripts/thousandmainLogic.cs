/*
 * Drives a bet-entry board in which stakes are kept in five sorted dictionaries, one per group,
 * keyed by bet names. A grid of input cells (allTarget) shows one page of those names. Running row
 * totals (rowInts) and an overall total (betMoney) are kept in step with the dictionaries and
 * drawn into text fields. Mode methods (ap, fp, bp, sp, normalBox, otherBox) first flush the page
 * into every enabled group under the outgoing mode's key scheme, then switch the mode flags and
 * reload the page from betvalue[copyGroup] under the new scheme. Series and set methods rebuild
 * cell names from initials and initialsSeries, and the check methods reconcile cell stakes with
 * the dictionaries, moving rows by each difference. The flags toggleYes, seriesYes and onlyGroup
 * are raised while code changes toggles itself, so the handlers those changes fire skip their
 * usual work.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System.IO;

using UnityEngine.Networking;
using UnityEngine.Events;
using System.Xml.Serialization;
using System.Linq;
/// <summary>
/// Behaviour branches on sceneNum, which is tested for the values 1, 2 and 3. Several public
/// handlers read EventSystem.current.currentSelectedGameObject.name and parse it as an int, so they
/// only work when a UI click on an object with a numeric name calls them. Scene loading is the
/// exception and uses the name as a scene name.
/// </summary>
public class thousandmainLogic : MonoBehaviour  
{

    /// <summary>
    /// Starting balance, written to mainmoneyText by Start and after most recounts; no method in
    /// this class changes it.
    /// </summary>
    public float mainMoney = 10000f;
    /// <summary>
    /// Serializable holder of two parallel lists: the value at index i belongs to the name at the
    /// same index, so both lists have to grow together.
    /// </summary>
    [System.Serializable]
    public class jsonClassThousand
    {
        public List<float> keyvalue = new List<float>();
        public List<string> keyName = new List<string>();
    }
    /// <summary>
    /// Same name/value pairing as jsonClassThousand, but with arrays that stay null until something
    /// assigns them.
    /// </summary>
    [System.Serializable]
    public class jsonClassHundred
    {
        public float[] keyvalue = null;
        public string[] keyName = null;
    }
    /// <summary>
    /// Same array-based shape as jsonClassHundred.
    /// </summary>
    [System.Serializable]
    public class jsonClassTen
    {
        public float[] keyvalue = null;
        public string[] keyName = null;
    }
    /// <summary>
    /// Motor-mode controller; copyGroupFunc treats its money as the stake of every entry in a group
    /// when that group is switched off in motor mode.
    /// </summary>
    public motorMode motorMain;
    public printThousand printObj;
    /// <summary>
    /// Supplies timeBool for scene loading, the result strings and result texts, and advancebet,
    /// whose selectedTimes count multiplies the displayed totals.
    /// </summary>
    public apiMain apimain;
    public string ticketNumprint;
    public string nextDrawTime;
    /// <summary>
    /// Flipped by family() (F11); while it is true, every multBets input field is non-interactable.
    /// </summary>
    public bool familytree;
    /// <summary>
    /// Chooses how stakes count toward row totals: when false, each stake delta is multiplied by
    /// multiplyInts[row]; when true, it is added as is. fthreeFunc sets it and ftwoFunc clears it.
    /// </summary>
    public bool fThree;
    public bool thousandOpti;
    /// <summary>
    /// Mode flags: each of ap, fp, bp, sp, normalBox and otherBox leaves one of fpBool, bpBool,
    /// spBool, stanBool, boxBool and apBool true and the rest false. Until a switch finishes, the
    /// old flag tells the flush loop which key scheme the page was shown under.
    /// </summary>
    public bool fpBool;
    public bool bpBool;
    public bool spBool;
    public bool stanBool;
    public bool boxBool;
    public bool apBool;
    /// <summary>
    /// Raised only while the mode methods empty multBets, and lowered right after.
    /// </summary>
    public bool hockeyDont;
    /// <summary>
    /// Current chip value: Start sets 1, and the coin methods set 1, 5, 10, 50, 100, 500, 1000 or
    /// 5000.
    /// </summary>
    public int chips;
    public hockeyPageUpDown hkUP;

    /// <summary>
    /// Prefix characters for sets: alphaNames[k] starts the keys of set k, and IndexOf on a key's
    /// first character maps it back to its set and row index.
    /// </summary>
    public List<string> alphaNames = new List<string>();
    /// <summary>
    /// One sorted dictionary per group, index-aligned with groupToggle, mapping a bet key to its
    /// stake. Start allocates all five before anything reads them. Writes go to every enabled
    /// group, while the grid shows only betvalue[copyGroup].
    /// </summary>
    public SortedDictionary<string, int>[] betvalue = new SortedDictionary<string, int>[5];
    public Transform preview;
    /// <summary>
    /// betText shows the total, scaled by the number of selected draw times when there are any.
    /// betDoubleText shows that figure times multiplier, or times 10 in scene 3.
    /// </summary>
    public TextMeshProUGUI mainmoneyText;
    public TextMeshProUGUI betText, betDoubleText, previewText;
    /// <summary>
    /// rowTexts shows each row total, or twice it in some paths. rowRangeTwo shows twice the row in
    /// scene 1, and rowRange shows the key range of each row for the current series.
    /// </summary>
    public TextMeshProUGUI[] rowTexts;
    public TextMeshProUGUI[] rowRangeTwo;
    public TextMeshProUGUI[] rowRange;
    /// <summary>
    /// Labels showing each row's multiplier; ftwoFunc and fthreeFunc rewrite them.
    /// </summary>
    public TextMeshProUGUI[] multiplyTexts;
    /// <summary>
    /// The grid cells. Each cell has a standard key nameInt plus alternative keys fp, sp, bp and
    /// ap. Whenever this class writes a cell it sets Money, middleMoney, thisVal and the input text
    /// together, so all four stay in step.
    /// </summary>
    public buttonHoldTripleFun[] allTarget;
    public GameObject[] chipHighlights;
    public Color[] borderColor;
    public Image border;
    public Toggle allGroups;
    /// <summary>
    /// Group toggles, index-aligned with betvalue; an enabled toggle means that group receives
    /// flushes and stake writes.
    /// </summary>
    public Toggle[] groupToggle;
    public Button ftwo, fthree, saveButton, deleteButton;
    public Button bpButton, fpButton, spButton, stanButton, BoxButton, apButton;
    public multipleBets[] multBets;
    /// <summary>
    /// Selection state for each series and each set, parallel to the series and sets toggles; the
    /// key-building loops read these arrays, not the toggles.
    /// </summary>
    public bool[] seriesBool;
    public bool[] setsBool;
    /// <summary>
    /// Prefix for the current page's keys. It holds a digit string in some paths and an alphaNames
    /// entry in others, and names are built as initials followed by a two-digit cell index.
    /// </summary>
    public string initials;
    /// <summary>
    /// Series prefix that tripleLogicSeriesClear and seriesIndiClear place in front of initials
    /// when they rebuild names.
    /// </summary>
    public string initialsSeries;
    public Image[] colorSets;
    public GameObject touchDisable;
    public GameObject advanceObj;
    public GameObject toggleDisable;
    public GameObject reprintObj;
    /// <summary>
    /// setsObj is the set selector: standard and box modes show it, the ap/fp/bp/sp modes hide it.
    /// </summary>
    public GameObject setsObj, motor, abcdeDisable;
    public Toggle allSeries, allSets, twoMult, fourMult, sixMult, tenMult, familyTogg, half;
    public Toggle secondHalf;
    /// <summary>
    /// Total stake; most update paths rebuild it as the sum of rowInts rather than keeping
    /// incremental edits.
    /// </summary>
    public int betMoney;
    public int betMoneyDouble;
    /// <summary>
    /// Factor for betDoubleText outside scene 3: 1 after the motor methods, 2 after ftwoFunc.
    /// </summary>
    public int multiplier;
    public int familyOpti;
    public int sceneNum;
    /// <summary>
    /// Copy of betMoney taken when entering standard or box mode.
    /// </summary>
    public int tempBet;
    public Toggle[] sets;
    /// <summary>
    /// Raised while code itself changes set and series toggles; while it is up, the check methods
    /// keep initials and initialsSeries instead of reading them from the clicked object.
    /// </summary>
    public bool toggleYes;
    /// <summary>
    /// allSeriesToggle and allSetsToggle skip their bulk work while this is up; the clear methods
    /// raise it around their changes to allSeries and allSets.
    /// </summary>
    public bool seriesYes;
    public Toggle[] series;
    /// <summary>
    /// Running total per row, indexed by set index; adding, changing or removing a stake adjusts
    /// the row it belongs to.
    /// </summary>
    public int[] rowInts;
    /// <summary>
    /// Per-row multiplier applied to stake deltas while fThree is false.
    /// </summary>
    public int[] multiplyInts;
    public ThousandKeyBoardControls keyboardCon;
    /// <summary>
    /// A colour with zero alpha, which clearFunc gives to the current set's swatch in scene 1.
    /// </summary>
    Color alphaCol = new Color(255, 255, 255, 0);
    public Button clickSpecial;
    public System.DateTime datevalue2;
    public static string Bname;
    /// <summary>
    /// Index of the group whose dictionary the grid shows and copies from; every page reload reads
    /// betvalue[copyGroup].
    /// </summary>
    public int copyGroup;
    /// <summary>
    /// changeGroup raises this while it sets group toggles; copyGroupFunc does nothing while it is
    /// up.
    /// </summary>
    bool onlyGroup;

    /// <summary>
    /// Shared static limit, set to 1000.
    /// </summary>
    public static int limit = 1000;


    /// <summary>
    /// Initialises state in order. The dictionaries come first because the otherBox call below
    /// flushes into them. Then come the default chip, standard mode and the first series and set,
    /// then the text fields, and finally the save folder.
    /// </summary>
    public void Start()
    {
        // Every other method indexes betvalue, so all five dictionaries must exist before anything
        // runs.
        for (int i = 0; i < betvalue.Length; i++)
        {
            betvalue[i] = new SortedDictionary<string, int>();
        }

        chips = 1;

        // Standard mode is the starting mode, so when scene 3 enters box mode below, its flush
        // writes under standard keys.
        stanBool = true;
        datevalue2 = System.DateTime.Now;
        // Series 0 and set 0 start selected.
        seriesBool[0] = true;
        setsBool[0] = true;
        mainmoneyText.text = mainMoney.ToString();
        betText.text = betMoney.ToString();
        // Page prefixes start as "0", so the first page's names read "000", "001" and so on.
        initials = "0";
        initialsSeries = "0";
        // Scene 3 starts in box mode.
        if (sceneNum == 3)
        {
            otherBox();
        }

        directoryCheck();
    }


    /// <summary>
    /// Loads the scene named by the clicked object. This is allowed while saveButton is
    /// interactable; otherwise it happens only when apimain.timeBool is true.
    /// </summary>
    public void loadOtherGame()
    {
        if (saveButton.interactable)
        {
            // The clicked object's name must match a scene name in the build.
            SceneManager.LoadScene(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);

        } else
        {
            if (apimain.timeBool)
            {
                SceneManager.LoadScene(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
            }
        }
    }

    /// <summary>
    /// Copies the all-groups toggle onto every group toggle. Setting isOn fires each toggle's
    /// onValueChanged event, so any handler wired to it runs once per toggle changed.
    /// </summary>
    public void selectAllGroups()
    {
        if (allGroups.isOn)
        {
            for (int i = 0; i < groupToggle.Length; i++)
            {
                groupToggle[i].isOn = true;
            }
        }
        else
        {
            
            for (int i = 0; i < groupToggle.Length; i++)
            {
                groupToggle[i].isOn = false;
            }

            // In motor mode group 4 is switched back on, so clearing all groups still leaves one
            // enabled.
            if (motor.activeInHierarchy)
            {
                groupToggle[4].isOn = true;
            }
        }

    }

    /// <summary>
    /// Makes the clicked group, whose object name is parsed as an int, the displayed group and
    /// reloads the grid from its dictionary. onlyGroup stays up for the whole method, so
    /// copyGroupFunc skips copying during the toggle changes.
    /// </summary>
    public void changeGroup()
    {
        // The clicked name has to parse as a valid group index.
        copyGroup = int.Parse(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
        onlyGroup = true;
        if (!motor.activeInHierarchy)
        {
            // Outside motor mode, every other group toggle is switched off, so only the chosen
            // group receives later writes.
            for (int i = 0; i < groupToggle.Length; i++)
            {
                if (i != copyGroup)
                {
                    groupToggle[i].isOn = false;
                }
            }

            // The chosen toggle is set on last, after the others are off.
            groupToggle[copyGroup].isOn = true;
            Debug.Log(betvalue[copyGroup].Count);
            string name = "";
            // The key scheme comes from whichever mode button is non-interactable, since each mode
            // method disables its own button. The checks run in the order box, standard, fp, sp,
            // bp, ap.
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (!BoxButton.interactable)
                {
                    // Box keys are the standard name plus "B": a cell named "A07" is stored as
                    // "A07B".
                    name = allTarget[i].nameInt + "B";
                }
                else if (!stanButton.interactable)
                {
                    name = allTarget[i].nameInt;
                }
                else if (!fpButton.interactable)
                {
                    name = allTarget[i].fp;
                }
                else if (!spButton.interactable)
                {
                    name = allTarget[i].sp;
                }
                else if (!bpButton.interactable)
                {
                    name = allTarget[i].bp;
                }
                else if (!apButton.interactable)
                {
                    name = allTarget[i].ap;
                }

                Debug.Log(name);
                // A stored stake is copied to all four mirrors of the cell; a missing key zeroes
                // the cell and blanks its input.
                if (betvalue[copyGroup].ContainsKey(name))
                {
                    allTarget[i].Money = betvalue[copyGroup][name];
                    allTarget[i].middleMoney = betvalue[copyGroup][name];
                    allTarget[i].thisVal = betvalue[copyGroup][name];
                    allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                }
                else
                {
                    allTarget[i].Money = 0;
                    allTarget[i].middleMoney = 0;
                    allTarget[i].thisVal = 0;
                    allTarget[i].inputField.text = "";
                }
            }
            // multBets entries are emptied, since they were entered for the previous group's page.
            for (int i = 0; i < multBets.Length; i++)
            {
                multBets[i].money = 0;
                multBets[i].tmpIn.text = "";
            }
        }
        else
        {
            // In motor mode the chosen group is switched on without switching the others off.
            groupToggle[copyGroup].isOn = true;
        }
        // Lowered again, so later toggle changes reach copyGroupFunc normally.
        onlyGroup = false;
    }
    /// <summary>
    /// Handler for group toggle toggNum. Outside motor mode, turning the toggle on merges
    /// copyGroup's stakes into that group. Turning it off empties the group and subtracts its
    /// stakes from the rows. In both cases betMoney is then rebuilt from rowInts.
    /// </summary>
    public void copyGroupFunc(int toggNum)
    {
        if (!onlyGroup)
        {
            if (!motor.activeInHierarchy)
            {
                // Copy pass: each source key overwrites the target's stake, and the key's row
                // moves by the difference, so rowInts keeps matching the sum of stakes.
                if (groupToggle[toggNum].isOn)
                {
                    foreach (KeyValuePair<string, int> first in betvalue[copyGroup])
                    {
                        if (betvalue[toggNum].ContainsKey(first.Key))
                        {
                            // Example: source "312"=5 and target "312"=8 give a difference of 3,
                            // so the target becomes 5 and rowInts[3] drops by 3.
                            if (betvalue[toggNum][first.Key] > betvalue[copyGroup][first.Key])
                            {
                                Debug.Log("sefddddddddd");
                                // The row is the key's first character when that is a digit; keys
                                // that start with a letter count against row 0.
                                int row = char.IsDigit(first.Key[0]) ? int.Parse(first.Key[0].ToString()) : 0;
                                int diff = betvalue[toggNum][first.Key] - betvalue[copyGroup][first.Key];
                                betvalue[toggNum][first.Key] = first.Value;
                                rowInts[row] -= diff;
                                Debug.Log(diff);
                            }else if(betvalue[toggNum][first.Key] < betvalue[copyGroup][first.Key])
                            {
                                int row = char.IsDigit(first.Key[0]) ? int.Parse(first.Key[0].ToString()) : 0;
                                int diff = betvalue[copyGroup][first.Key] - betvalue[toggNum][first.Key];
                                betvalue[toggNum][first.Key] = first.Value;
                                rowInts[row] += diff;
                                Debug.Log(diff);
    
                            }
                        }
                        else
                        {
                            // A key the target lacks is added with the source stake, and the whole
                            // stake is added to its row.
                            Debug.Log("sefddddddddd");
                            int row = char.IsDigit(first.Key[0]) ? int.Parse(first.Key[0].ToString()) : 0;
                            rowInts[row] += first.Value;
                            betvalue[toggNum].Add(first.Key, first.Value);
                        }
                    }

                    // After merging, the cells are renamed from initials and refilled from
                    // copyGroup; cells whose key is absent keep their current values.
                    string betName="";
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (i < 10)
                        {
                            // Names pad the cell index to two digits: initials "4" gives "407" for
                            // cell 7 and "423" for cell 23.
                            allTarget[i].nameInt = initials + "0" + i.ToString();
                            allTarget[i].nameText.text = allTarget[i].nameInt;
                        }
                        else
                        {
                            allTarget[i].nameInt = initials + i.ToString();
                            allTarget[i].nameText.text = allTarget[i].nameInt;
                        }

                        // Only scene 3 picks the key by mode; other scenes use the standard name.
                        if (sceneNum == 3)
                        {
                            if (!BoxButton.interactable)
                            {
                                betName = allTarget[i].nameInt + "B";
                            }
                            else if (!stanButton.interactable)
                            {
                                betName = allTarget[i].nameInt;
                            }
                            else if (!fpButton.interactable)
                            {
                                betName = allTarget[i].fp;
                            }
                            else if (!spButton.interactable)
                            {
                                betName = allTarget[i].sp;
                            }
                            else if (!bpButton.interactable)
                            {
                                betName = allTarget[i].bp;
                            }
                            else if (!apButton.interactable)
                            {
                                betName = allTarget[i].ap;
                            }
                        }
                        else
                        {
                            betName = allTarget[i].nameInt;
                        }

                        if (betvalue[copyGroup].ContainsKey(betName))
                        {
                            allTarget[i].Money = betvalue[copyGroup][betName];
                            allTarget[i].middleMoney = betvalue[copyGroup][betName];
                            allTarget[i].thisVal = betvalue[copyGroup][betName];
                            allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                        }
                    }
                }
                else
                {
                    // Turning off the displayed group moves copyGroup to an enabled group that
                    // still has entries. The loop keeps the highest such index, and copyGroup
                    // stays where it is if none qualifies.
                    if (copyGroup == toggNum)
                    {
                        for (int i = 0; i < groupToggle.Length; i++)
                        {
                            if (groupToggle[i].isOn && betvalue[i].Count > 0)
                            {
                                copyGroup = i;
                                Debug.Log(copyGroup);
                            }
                        }
                    }


                    // Counts the groups that are off. With all five off, the toggle is switched
                    // back on and nothing is removed, so at least one group always stays enabled.
                    int trueNum = 0;
                    for (int i = 0; i < groupToggle.Length; i++)
                    {
                        if (!groupToggle[i].isOn)
                        {
                            trueNum++;
                        }
                    }
                    // The count of five matches the size of betvalue.
                    if (trueNum == 5)
                    {
                        groupToggle[toggNum].isOn = true;
                        return;
                    }
                    // Keys are collected first and removed afterwards, because a SortedDictionary
                    // cannot be changed while it is being enumerated.
                    int numMoney = 0;
                    List<string> thisval = new List<string>();
                    foreach (KeyValuePair<string, int> first in betvalue[toggNum])
                    {
                        // Each removed stake leaves its row, using the same first-digit row rule
                        // as the copy pass.
                        int row = char.IsDigit(first.Key[0]) ? int.Parse(first.Key[0].ToString()) : 0;
                        numMoney += first.Value;
                        rowInts[row] -= first.Value;
                        thisval.Add(first.Key);
                    }
                    Debug.Log(numMoney);
                    foreach (string value in thisval)
                    {
                        // Removal happens after the enumeration above has finished.
                        betvalue[toggNum].Remove(value);
                    }
                }
                // betMoney is recounted from all rows; betDoubleText shows ten times that.
                betMoney = 0;
                for (int i = 0; i < rowInts.Length; i++)
                {
                    betMoney += rowInts[i];
                }
                betText.text = betMoney.ToString();
                // Example: rows summing to 25 show 25 and 250.
                betDoubleText.text = (betMoney * 10).ToString();
            }
            else
            {
                // In motor mode, a group turned off loses its entries, and betMoney drops by their
                // count times motorMain.money: 4 entries at 10 take 40 off.
                if (!groupToggle[toggNum].isOn)
                {
                    betMoney -= betvalue[toggNum].Count * motorMain.money;
                    betvalue[toggNum].Clear();
                }
              
            }
        }
        
    }


    /// <summary>
    /// Returns to scene 0, but only while saveButton is interactable; both scene branches load the
    /// same scene.
    /// </summary>
    public void exitFunc()
    {
        if (saveButton.interactable)
        {
            if (sceneNum == 3)
            {
                SceneManager.LoadScene(0);
            }
            else
            {
                SceneManager.LoadScene(0);
            }
        }
    }

    /// <summary>
    /// Makes sure a "tent" folder exists under Application.persistentDataPath; an exception is
    /// logged and not rethrown, so Start carries on.
    /// </summary>
    void directoryCheck()
    {
        string path = Application.persistentDataPath + "/tent/";
        try
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

        }
        catch (Exception e)
        {
            // Only the exception's InnerException is passed to the log.
            Debug.Log("ERROR : " + e.InnerException);
        }

    }

    /// <summary>
    /// Keyboard shortcuts: F7 clears, F11 toggles family, and F5 opens the advance-bet panel. F2
    /// and F3 switch modes only while the button component is enabled, which is a separate setting
    /// from interactable.
    /// </summary>
    public void Update()
    {
        {
            if (Input.GetKeyDown(KeyCode.F7))
            {
                clearFunc();
            }
            if (Input.GetKeyDown(KeyCode.F11))
            {
                family();
            }
            if (Input.GetKeyDown(KeyCode.F2))
            {
                if (ftwo.enabled)
                {
                    ftwoFunc();
                }
            }
            if (Input.GetKeyDown(KeyCode.F3))
            {
                if (fthree.enabled)
                {
                    fthreeFunc();
                }
            }
            if (Input.GetKeyDown(KeyCode.F5))
            {
                advancedBetFunc();
            }
        }
    }
    /// <summary>
    /// Toggles familytree and locks or unlocks every multBets input to match.
    /// </summary>
    public void family()
    {
        familytree = !familytree;
        if (familytree)
        {
            // While familytree is true, no multBets field accepts input.
            for (int i = 0; i < multBets.Length; i++)
            {
                multBets[i].tmpIn.interactable = false;
            }
        }
        else
        {
            for (int i = 0; i < multBets.Length; i++)
            {
                multBets[i].tmpIn.interactable = true;
            }
        }

    }

    /// <summary>
    /// Switches to ap mode. Order matters: the flags still describe the outgoing mode while the
    /// page is flushed into every enabled group under that mode's keys. Only then are the flags
    /// switched and the page reloaded from copyGroup under ap keys.
    /// </summary>
    public void ap()
    {
        // Afterwards the ap button is the only mode button that is non-interactable; changeGroup
        // and other methods read the active mode from that.
        fpButton.interactable = true;
        bpButton.interactable = true;
        spButton.interactable = true;

        BoxButton.interactable = true;
        stanButton.interactable = true;
        apButton.interactable = false;
        hockeyDont = true;

        // multBets are emptied between raising and lowering hockeyDont.
        for (int i = 0; i < multBets.Length; i++)
        {
            multBets[i].money = 0;
            multBets[i].tmpIn.text = "";
        }
        hockeyDont = false;
        // toggleYes is up while the set toggles below are switched off, so check handlers they
        // fire keep the current prefixes.
        toggleYes = true;
        for (int i = 0; i < sets.Length; i++)
        {
            sets[i].isOn = false;
            setsBool[i] = false;
        }
        // Flush pass: every cell with Money > 0 is written or overwritten in each enabled group
        // under the outgoing mode's key. Cells with a zero stake are not removed, and rowInts and
        // betMoney are not touched here.
        for (int j = 0; j < groupToggle.Length; j++)
        {
            if (groupToggle[j].isOn)
            {
                // Leaving box mode, a cell "A07" holding 20 is stored as "A07B"=20.
                if (boxBool)
                {
                    Debug.Log("sdaads");
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            string name = allTarget[i].nameInt + "B";
                            if (!betvalue[j].ContainsKey(name))
                            {
                                // Add is used for new keys and the indexer for existing ones,
                                // since Add throws on a duplicate key.
                                betvalue[j].Add(name, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][name] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (stanBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].nameInt))
                            {
                                betvalue[j].Add(allTarget[i].nameInt, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].nameInt] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (fpBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].fp))
                            {

                                betvalue[j].Add(allTarget[i].fp, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].fp] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (bpBool)
                {

                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].bp))
                            {
                                betvalue[j].Add(allTarget[i].bp, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].bp] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (spBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].sp))
                            {
                                betvalue[j].Add(allTarget[i].sp, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].sp] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (apBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].ap))
                            {
                                betvalue[j].Add(allTarget[i].ap, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].ap] = allTarget[i].Money;
                            }
                        }
                    }
                }
            }

        }

        


        // The flags switch only after the flush, so the next mode switch flushes under ap keys.
        apBool = true;
        spBool = false;
        fpBool = false;
        bpBool = false;
        stanBool = false;
        boxBool = false;
        // Reload: each cell is labelled with its ap key and shows the stake stored for it in
        // copyGroup, or zero.
        for (int i = 0; i < allTarget.Length; i++)
        {
            Debug.Log(allTarget[i].ap);
            allTarget[i].nameText.text = allTarget[i].ap;

            // Only copyGroup is read, even when several groups are enabled.
            if (betvalue[copyGroup].ContainsKey(allTarget[i].ap))
            {
                allTarget[i].Money = betvalue[copyGroup][allTarget[i].ap];
                allTarget[i].middleMoney = betvalue[copyGroup][allTarget[i].ap];
                allTarget[i].thisVal = betvalue[copyGroup][allTarget[i].ap];
                allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
            }
            else
            {
                allTarget[i].Money = 0;
                allTarget[i].middleMoney = 0;
                allTarget[i].thisVal = 0;
                allTarget[i].inputField.text = "";
            }

        }

        // The set selector is hidden in ap mode.
        setsObj.SetActive(false);

        // Lowered once all set toggles have been switched.
        toggleYes = false;
    }
    /// <summary>
    /// Switches to fp mode using the same steps as ap: flush the page under the outgoing mode's
    /// keys into every enabled group, then set fpBool and reload from copyGroup under fp keys.
    /// </summary>
    public void fp()
    {
        fpButton.interactable = false;
        bpButton.interactable = true;
        spButton.interactable = true;

        BoxButton.interactable = true;
        stanButton.interactable = true;
        apButton.interactable = true;
        hockeyDont = true;

        for (int i = 0; i < multBets.Length; i++)
        {
            multBets[i].money = 0;
            multBets[i].tmpIn.text = "";
        }
        hockeyDont = false;
        toggleYes = true;
        for (int i = 0; i < sets.Length; i++)
        {
            sets[i].isOn = false;
            setsBool[i] = false;
        }
        // Flush under the outgoing mode; only the block whose flag is still true writes anything.
        for (int j = 0; j < groupToggle.Length; j++)
        {
            if (groupToggle[j].isOn)
            {
                if (boxBool)
                {
                    Debug.Log("sdaads");
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            string name = allTarget[i].nameInt + "B";
                            if (!betvalue[j].ContainsKey(name))
                            {
                                betvalue[j].Add(name, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][name] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (stanBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].nameInt))
                            {
                                betvalue[j].Add(allTarget[i].nameInt, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].nameInt] = allTarget[i].Money;
                            }
                        }
                    }
                }

                // If fp mode is already active, this block writes the page back under its own fp
                // keys before the reload.
                if (fpBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].fp))
                            {

                                betvalue[j].Add(allTarget[i].fp, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].fp] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (bpBool)
                {

                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].bp))
                            {
                                betvalue[j].Add(allTarget[i].bp, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].bp] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (spBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].sp))
                            {
                                betvalue[j].Add(allTarget[i].sp, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].sp] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (apBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].ap))
                            {
                                betvalue[j].Add(allTarget[i].ap, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].ap] = allTarget[i].Money;
                            }
                        }
                    }
                }
            }

        }

        


        // fpBool becomes the only flag that is true.
        apBool = false;
        spBool = false;
        fpBool = true;
        bpBool = false;
        stanBool = false;
        boxBool = false;
        // Cells are relabelled with their fp key before their stake is looked up.
        for (int i = 0; i < allTarget.Length; i++)
        {
            allTarget[i].nameText.text = allTarget[i].fp;

            if (betvalue[copyGroup].ContainsKey(allTarget[i].fp))
            {
                allTarget[i].Money = betvalue[copyGroup][allTarget[i].fp];
                allTarget[i].middleMoney = betvalue[copyGroup][allTarget[i].fp];
                allTarget[i].thisVal = betvalue[copyGroup][allTarget[i].fp];
                allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
            }
            else
            {
                allTarget[i].Money = 0;
                allTarget[i].middleMoney = 0;
                allTarget[i].thisVal = 0;
                allTarget[i].inputField.text = "";
            }

        }
        // The set selector is hidden, as in the other alternative-key modes.
        setsObj.SetActive(false);

        toggleYes = false;
    }
    /// <summary>
    /// Switches to bp mode, with the same flush-then-reload order as ap and fp.
    /// </summary>
    public void bp()
    {
        fpButton.interactable = true;
        bpButton.interactable = false;
        spButton.interactable = true;
        BoxButton.interactable = true;
        stanButton.interactable = true;
        apButton.interactable = true;
        hockeyDont = true;
        for (int i = 0; i < multBets.Length; i++)
        {
            multBets[i].money = 0;
            multBets[i].tmpIn.text = "";
        }
        hockeyDont = false;
        toggleYes = true;
        for (int i = 0; i < sets.Length; i++)
        {
            sets[i].isOn = false;
            setsBool[i] = false;
        }
        for (int j = 0; j < betvalue.Length; j++)
        {
            if (groupToggle[j].isOn)
            {
                if (boxBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            string name = allTarget[i].nameInt + "B";
                            if (!betvalue[j].ContainsKey(name))
                            {
                                betvalue[j].Add(name, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][name] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (stanBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].nameInt))
                            {
                                betvalue[j].Add(allTarget[i].nameInt, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].nameInt] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (fpBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].fp))
                            {

                                betvalue[j].Add(allTarget[i].fp, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].fp] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (bpBool)
                {

                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].bp))
                            {
                                betvalue[j].Add(allTarget[i].bp, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].bp] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (spBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].sp))
                            {
                                betvalue[j].Add(allTarget[i].sp, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].sp] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (apBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].ap))
                            {
                                betvalue[j].Add(allTarget[i].ap, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].ap] = allTarget[i].Money;
                            }
                        }
                    }
                }
            }

        }


        apBool = false;
        spBool = false;
        fpBool = false;
        bpBool = true;
        stanBool = false;
        boxBool = false;
        // Reload under bp keys; cells without a stored bp key are zeroed.
        for (int i = 0; i < allTarget.Length; i++)
        {
            allTarget[i].nameText.text = allTarget[i].bp;

            if (betvalue[copyGroup].ContainsKey(allTarget[i].bp))
            {
                allTarget[i].Money = betvalue[copyGroup][allTarget[i].bp];
                allTarget[i].middleMoney = betvalue[copyGroup][allTarget[i].bp];
                allTarget[i].thisVal = betvalue[copyGroup][allTarget[i].bp];
                allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
            }
            else
            {
                allTarget[i].Money = 0;
                allTarget[i].middleMoney = 0;
                allTarget[i].thisVal = 0;
                allTarget[i].inputField.text = "";
            }

        }
        setsObj.SetActive(false);

        toggleYes = false;

    }
    /// <summary>
    /// Switches to sp mode, with the same flush-then-reload order.
    /// </summary>
    public void sp()
    {
        fpButton.interactable = true;
        bpButton.interactable = true;
        spButton.interactable = false;
        BoxButton.interactable = true;
        stanButton.interactable = true;
        apButton.interactable = true;
        hockeyDont = true;

        for (int i = 0; i < multBets.Length; i++)
        {
            multBets[i].money = 0;
            multBets[i].tmpIn.text = "";
        }
        hockeyDont = false;
        toggleYes = true;
        for (int i = 0; i < sets.Length; i++)
        {
            sets[i].isOn = false;
            setsBool[i] = false;
        }
        // Flush of the current page into enabled groups under the outgoing mode's keys.
        for (int j = 0; j < groupToggle.Length; j++)
        {
            if (groupToggle[j].isOn)
            {
                if (boxBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            string name = allTarget[i].nameInt + "B";
                            if (!betvalue[j].ContainsKey(name))
                            {
                                betvalue[j].Add(name, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][name] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (stanBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].nameInt))
                            {
                                betvalue[j].Add(allTarget[i].nameInt, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].nameInt] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (fpBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].fp))
                            {

                                betvalue[j].Add(allTarget[i].fp, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].fp] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (bpBool)
                {

                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].bp))
                            {
                                betvalue[j].Add(allTarget[i].bp, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].bp] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (spBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].sp))
                            {
                                betvalue[j].Add(allTarget[i].sp, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].sp] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (apBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].ap))
                            {
                                betvalue[j].Add(allTarget[i].ap, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].ap] = allTarget[i].Money;
                            }
                        }
                    }
                }
            }

        }


        spBool = true;
        fpBool = false;
        bpBool = false;
        stanBool = false;
        boxBool = false;
        apBool = false;
        // Reload under sp keys; cells without a stored sp key are zeroed.
        for (int i = 0; i < allTarget.Length; i++)
        {
            allTarget[i].nameText.text = allTarget[i].sp;
            if (betvalue[copyGroup].ContainsKey(allTarget[i].sp))
            {
                allTarget[i].Money = betvalue[copyGroup][allTarget[i].sp];
                allTarget[i].middleMoney = betvalue[copyGroup][allTarget[i].sp];
                allTarget[i].thisVal = betvalue[copyGroup][allTarget[i].sp];
                allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
            }else
            {
                allTarget[i].Money = 0;
                allTarget[i].middleMoney = 0;
                allTarget[i].thisVal = 0;
                allTarget[i].inputField.text = "";
            }
        }
        setsObj.SetActive(false);

        toggleYes = false;

    }

    /// <summary>
    /// Switches to standard mode: empties multBets, marks the standard button as active, and
    /// flushes the page into enabled groups under the outgoing mode's keys. It then sets stanBool
    /// and reloads the plain nameInt keys from copyGroup.
    /// </summary>
    public void normalBox()

    {
        hockeyDont = true;

        for (int i = 0; i < multBets.Length; i++)
        {
            multBets[i].money = 0;
            multBets[i].tmpIn.text = "";
        }

        hockeyDont = false;

        boxBool = false;
        fpButton.interactable = true;
        bpButton.interactable = true;
        spButton.interactable = true;
        BoxButton.interactable = true;
        apButton.interactable = true;
        stanButton.interactable = false;

      
            // Keeps the total from before the flush.
            tempBet = betMoney;
            toggleYes = true;
            for (int i = 0; i < sets.Length; i++)
            {
            }
            // Flush loop, the same shape as in the other mode methods.
            for (int j = 0; j < betvalue.Length; j++)
            {
                if (groupToggle[j].isOn)
                {
                    if (boxBool)
                    {
                        for (int i = 0; i < allTarget.Length; i++)
                        {
                            if (allTarget[i].Money > 0)
                            {
                                string name = allTarget[i].nameInt + "B";
                                if (!betvalue[j].ContainsKey(name))
                                {
                                    betvalue[j].Add(name, allTarget[i].Money);
                                }
                                else
                                {
                                    betvalue[j][name] = allTarget[i].Money;
                                }
                            }
                        }
                    }

                    if (stanBool)
                    {
                        for (int i = 0; i < allTarget.Length; i++)
                        {
                            if (allTarget[i].Money > 0)
                            {
                                if (!betvalue[j].ContainsKey(allTarget[i].nameInt))
                                {
                                    betvalue[j].Add(allTarget[i].nameInt, allTarget[i].Money);
                                }
                                else
                                {
                                    betvalue[j][allTarget[i].nameInt] = allTarget[i].Money;
                                }
                            }
                        }
                    }

                    if (fpBool)
                    {
                        for (int i = 0; i < allTarget.Length; i++)
                        {
                            if (allTarget[i].Money > 0)
                            {
                                if (!betvalue[j].ContainsKey(allTarget[i].fp))
                                {

                                    betvalue[j].Add(allTarget[i].fp, allTarget[i].Money);
                                }
                                else
                                {
                                    betvalue[j][allTarget[i].fp] = allTarget[i].Money;
                                }
                            }
                        }
                    }

                    if (bpBool)
                    {

                        for (int i = 0; i < allTarget.Length; i++)
                        {
                            if (allTarget[i].Money > 0)
                            {
                                if (!betvalue[j].ContainsKey(allTarget[i].bp))
                                {
                                    betvalue[j].Add(allTarget[i].bp, allTarget[i].Money);
                                }
                                else
                                {
                                    betvalue[j][allTarget[i].bp] = allTarget[i].Money;
                                }
                            }
                        }
                    }

                    if (spBool)
                    {
                        for (int i = 0; i < allTarget.Length; i++)
                        {
                            if (allTarget[i].Money > 0)
                            {
                                if (!betvalue[j].ContainsKey(allTarget[i].sp))
                                {
                                    betvalue[j].Add(allTarget[i].sp, allTarget[i].Money);
                                }
                                else
                                {
                                    betvalue[j][allTarget[i].sp] = allTarget[i].Money;
                                }
                            }
                        }
                    }

                    if (apBool)
                    {
                        for (int i = 0; i < allTarget.Length; i++)
                        {
                            if (allTarget[i].Money > 0)
                            {
                                if (!betvalue[j].ContainsKey(allTarget[i].ap))
                                {
                                    betvalue[j].Add(allTarget[i].ap, allTarget[i].Money);
                                }
                                else
                                {
                                    betvalue[j][allTarget[i].ap] = allTarget[i].Money;
                                }
                            }
                        }
                    }
                }

            }

            apBool = false;
            spBool = false;
            fpBool = false;
            bpBool = false;
            // stanBool becomes the only flag that is true.
            stanBool = true;
            boxBool = false;
            // In standard mode the key is the name itself, so label and lookup key are the same.
            for (int i = 0; i < allTarget.Length; i++)
            {
                allTarget[i].nameText.text = allTarget[i].nameInt;

                if (betvalue[copyGroup].ContainsKey(allTarget[i].nameInt))
                {
                    allTarget[i].Money = betvalue[copyGroup][allTarget[i].nameInt];
                    allTarget[i].middleMoney = betvalue[copyGroup][allTarget[i].nameInt];
                    allTarget[i].thisVal = betvalue[copyGroup][allTarget[i].nameInt];
                    allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                }
                else
                {
                    allTarget[i].Money = 0;
                    allTarget[i].middleMoney = 0;
                    allTarget[i].thisVal = 0;
                    allTarget[i].inputField.text = "";
                }


            }
            // Standard mode shows the set selector and marks the set of the page's first
            // character; that character has to be present in alphaNames.
            setsObj.SetActive(true);
            setsBool[alphaNames.IndexOf(allTarget[0].nameInt[0].ToString())] = true;
            toggleYes = false;

        

    }

    /// <summary>
    /// Switches to box mode, the mode scene 3 starts in. It flushes the page under the outgoing
    /// keys, sets boxBool, and reloads from copyGroup using nameInt + "B".
    /// </summary>
    public void otherBox()
    {
        hockeyDont = true;
        for (int i = 0; i < multBets.Length; i++)
        {
            multBets[i].money = 0;
            multBets[i].tmpIn.text = "";
        }
        hockeyDont = false;

        // Only scene 3 updates the mode buttons here.
        if (sceneNum==3)
        {
            fpButton.interactable = true;
            bpButton.interactable = true;
            spButton.interactable = true;
            BoxButton.interactable = false;
            apButton.interactable = true;
            stanButton.interactable = true;
        }
       
        // Keeps the total from before the flush, as normalBox does.
        tempBet = betMoney;
        toggleYes = true;
        for (int j = 0; j < betvalue.Length; j++)
        {
            if (groupToggle[j].isOn)
            {
                if (boxBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            // If box mode is already active, the page is written back under its
                            // "B" keys.
                            string name = allTarget[i].nameInt + "B";
                            if (!betvalue[j].ContainsKey(name))
                            {
                                betvalue[j].Add(name, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][name] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (stanBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].nameInt))
                            {
                                betvalue[j].Add(allTarget[i].nameInt, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].nameInt] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (fpBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].fp))
                            {

                                betvalue[j].Add(allTarget[i].fp, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].fp] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (bpBool)
                {

                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].bp))
                            {
                                betvalue[j].Add(allTarget[i].bp, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].bp] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (spBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].sp))
                            {
                                betvalue[j].Add(allTarget[i].sp, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].sp] = allTarget[i].Money;
                            }
                        }
                    }
                }

                if (apBool)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (!betvalue[j].ContainsKey(allTarget[i].ap))
                            {
                                betvalue[j].Add(allTarget[i].ap, allTarget[i].Money);
                            }
                            else
                            {
                                betvalue[j][allTarget[i].ap] = allTarget[i].Money;
                            }
                        }
                    }
                }
            }

        }


        apBool = false;
        // boxBool becomes the only flag that is true.
        boxBool = true;
        spBool = false;
        fpBool = false;
        bpBool = false;
        stanBool = false;
        // Cells keep their plain name as label while the lookup key adds "B": the label "A07"
        // reads key "A07B".
        for (int i = 0; i < allTarget.Length; i++)
        {
            allTarget[i].nameText.text = allTarget[i].nameInt;
            string name = allTarget[i].nameInt + "B";
            if (betvalue[copyGroup].ContainsKey(name))
            {
                allTarget[i].Money = betvalue[copyGroup][name];
                allTarget[i].middleMoney = betvalue[copyGroup][name];
                allTarget[i].thisVal = betvalue[copyGroup][name];
                allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
            }
            else
            {
                allTarget[i].Money = 0;
                allTarget[i].middleMoney = 0;
                allTarget[i].thisVal = 0;
                allTarget[i].inputField.text = "";
            }


        }
        // Like standard mode, box mode shows the set selector and marks the page's set.
        setsObj.SetActive(true);
        setsBool[alphaNames.IndexOf(allTarget[0].nameInt[0].ToString())] = true;
        toggleYes = false;


    }
    public void motorMode()
    {
        
        // A full clear comes first, so motor mode starts with no stakes, rows or selections.
        clearFunc();
        multiplier = 1;
        motorMain.disableUpOptions.SetActive(true);
        motor.SetActive(true);
        

    }
    /// <summary>
    /// Same reset as motorMode, without showing any panel.
    /// </summary>
    public void newmotorMode()
    {
        clearFunc();
        multiplier = 1;

    }

    /// <summary>
    /// Applies one cell's stake to every matching key: for each enabled group, each selected series
    /// and each selected set. money &gt; 0 adds or replaces the stake, money &lt;= 0 removes it,
    /// and every change moves the owning row by the difference. betMoney is then recounted from
    /// rowInts and the totals are redrawn.
    /// </summary>
    public void multipleSelect(buttonHoldTripleFun button, int money)
    {
        Debug.Log("asd");
        string name = "";
        for (int i = 0; i < betvalue.Length; i++)
        {
            if (groupToggle[i].isOn)
            {
                for (int j = 0; j < series.Length; j++)
                {
                    if (seriesBool[j])
                    {
                        for (int k = 0; k < sets.Length; k++)
                        {
                            // When BoxButton is null, the base key never gets the "B" suffix.
                            if (BoxButton != null)
                            {
                                if (!BoxButton.interactable)
                                {
                                    // The base key is the last two characters of the cell's name,
                                    // with "B" added in box mode; it is rebuilt for each set so
                                    // prefixes do not pile up.
                                    name = button.nameInt.Substring(button.nameInt.Length - 2);
                                    name += "B";
                                }
                                else
                                {
                                    name = button.nameInt.Substring(button.nameInt.Length - 2);
                                }
                            }
                            else
                            {
                                name = button.nameInt.Substring(button.nameInt.Length - 2);
                            }
                            {


                                // Scene 1 prefixes the series and set digits: series 2, set 3 and
                                // base "45" give "2345". Other scenes prefix alphaNames[k] only,
                                // so further selected series reach the same key again and, finding
                                // the same value, change nothing.
                                if (setsBool[k])
                                {
                                    if (sceneNum == 1)
                                    {
                                        name = j.ToString() + k.ToString() + name;
                                    }
                                    else
                                    {
                                        name = alphaNames[k] + name;
                                    }

                                    // Row delta example: stored 10, new 4, fThree false,
                                    // multiplyInts[k] 2 gives vari 6, so rowInts[k] falls by 12.
                                    if (money > 0)
                                    {
                                        if (betvalue[i].ContainsKey(name))
                                        {
                                            int moneyGot = betvalue[i][name];
                                            // Equal stakes take this branch with a zero
                                            // difference.
                                            if (moneyGot >= money)
                                            {

                                                int vari = moneyGot - money;
                                                betvalue[i][name] = money;
                                                if (!fThree)
                                                {
                                                    rowInts[k] -= vari * multiplyInts[k];
                                                    Debug.Log("asd");
                                                    if (sceneNum == 1)
                                                    {
                                                        rowTexts[k].text = rowInts[k].ToString();
                                                        rowRangeTwo[k].text = (rowInts[k] * 2).ToString();
                                                    }


                                                }
                                                else
                                                {
                                                    Debug.Log("asd");
                                                    rowInts[k] -= (vari);
                                                    if (sceneNum == 1)
                                                    {
                                                        rowTexts[k].text = rowInts[k].ToString();
                                                        rowRangeTwo[k].text = (rowInts[k] * 2).ToString();
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                // A larger new stake raises row k by the difference,
                                                // scaled unless fThree.
                                                int vari2 = money - moneyGot;
                                                betvalue[i][name] = money;
                                                if (!fThree)
                                                {
                                                    rowInts[k] += vari2 * multiplyInts[k];
                                                    if (sceneNum == 1)
                                                    {
                                                        rowTexts[k].text = rowInts[k].ToString();
                                                        rowRangeTwo[k].text = (rowInts[k] * 2).ToString();
                                                    }


                                                }
                                                else
                                                {
                                                    rowInts[k] += (vari2);
                                                    if (sceneNum == 1)
                                                    {
                                                        rowTexts[k].text = rowInts[k].ToString();
                                                        rowRangeTwo[k].text = (rowInts[k] * 2).ToString();
                                                    }
                                                }
                                            }

                                        }
                                        else
                                        {

                                            // New key: the full stake, scaled unless fThree, is
                                            // added to row k.
                                            betvalue[i].Add(name, money);
                                            Debug.Log(name);
                                            if (!fThree)
                                            {
                                                rowInts[k] += (money * multiplyInts[k]);
                                                if (sceneNum == 1)
                                                {
                                                    rowTexts[k].text = rowInts[k].ToString();
                                                    rowRangeTwo[k].text = (rowInts[k] * 2).ToString();
                                                }

                                            }
                                            else
                                            {
                                                rowInts[k] += (money);
                                                if (sceneNum == 1)
                                                {
                                                    rowTexts[k].text = rowInts[k].ToString();
                                                    rowRangeTwo[k].text = (rowInts[k] * 2).ToString();
                                                }
                                            }

                                        }
                                    }
                                    else if (betvalue[i].ContainsKey(name))
                                    {
                                        // money <= 0 removes an existing key after its scaled
                                        // stake is subtracted from row k; a missing key is left
                                        // alone.
                                        if (!fThree)
                                        {
                                            rowInts[k] -= (betvalue[i][name] * multiplyInts[k]);
                                            if (sceneNum == 1)
                                            {
                                                rowTexts[k].text = rowInts[k].ToString();
                                                rowRangeTwo[k].text = (rowInts[k] * 2).ToString();
                                            }

                                        }
                                        else
                                        {
                                            rowInts[k] -= (betvalue[i][name]);
                                            if (sceneNum == 1)
                                            {
                                                rowTexts[k].text = rowInts[k].ToString();
                                                rowRangeTwo[k].text = (rowInts[k] * 2).ToString();
                                                Debug.Log(rowTexts[k].text);
                                            }
                                        }
                                        betvalue[i].Remove(name);
                                    }
                                }

                            }
                        }
                        // Resets to the base key after each series pass.
                        name = button.nameInt.Substring(button.nameInt.Length - 2);

                    }


                }
                // The bp, fp, sp and ap keys are handled per group after the series/set loop; they
                // all count against row 0 with no multiplier.
                if (bpBool)
                {

                    // Uses the cell's alternative key directly, with no series or set prefix.
                    name = button.bp;

                    // The same add, change or remove rule as the loop above, applied with raw
                    // stakes.
                    if (money > 0)
                    {
                        if (betvalue[i].ContainsKey(name))
                        {
                            int moneyGot = betvalue[i][name];
                            if (moneyGot >= money)
                            {

                                int vari = moneyGot - money;
                                // The betMoney edits in these blocks are replaced by the recount
                                // from rowInts below.
                                betMoney -= vari;
                                rowInts[0] -= vari;
                                betvalue[i][name] = money;
                            }
                            else
                            {
                                int vari2 = money - moneyGot;
                                rowInts[0] += vari2;
                                betMoney += vari2;
                                betvalue[i][name] = money;
                            }

                        }
                        else
                        {
                            rowInts[0] += money;
                            betMoney += money;
                            betvalue[i].Add(name, money);

                        }
                    }
                    else if (betvalue[i].ContainsKey(name))
                    {

                        // Removal takes the whole stored stake off betMoney and row 0.
                        betMoney -= betvalue[i][name];
                        rowInts[0] -= betvalue[i][name];
                        betvalue[i].Remove(name);
                    }
                    name = button.bp;
                }

                if (fpBool)
                {

                    name = button.fp;

                    if (money > 0)
                    {
                        if (betvalue[i].ContainsKey(name))
                        {
                            int moneyGot = betvalue[i][name];
                            if (moneyGot >= money)
                            {

                                int vari = moneyGot - money;
                                betMoney -= vari;
                                rowInts[0] -= vari;
                                betvalue[i][name] = money;
                            }
                            else
                            {
                                int vari2 = money - moneyGot;
                                rowInts[0] += vari2;
                                betMoney += vari2;
                                betvalue[i][name] = money;
                            }

                        }
                        else
                        {
                            rowInts[0] += money;
                            betMoney += money;
                            betvalue[i].Add(name, money);

                        }
                    }
                    else if (betvalue[i].ContainsKey(name))
                    {

                        betMoney -= betvalue[i][name];
                        rowInts[0] -= betvalue[i][name];
                        betvalue[i].Remove(name);
                    }
                    name = button.fp;
                }

                if (spBool)
                {

                    name = button.sp;

                    if (money > 0)
                    {
                        if (betvalue[i].ContainsKey(name))
                        {
                            int moneyGot = betvalue[i][name];
                            if (moneyGot >= money)
                            {

                                int vari = moneyGot - money;
                                betMoney -= vari;

                                betvalue[i][name] = money;
                                rowInts[0] -= vari;
                            }
                            else
                            {
                                int vari2 = money - moneyGot;

                                betMoney += vari2;
                                betvalue[i][name] = money;
                                rowInts[0] += vari2;
                            }

                        }
                        else
                        {
                            betMoney += money;

                            betvalue[i].Add(name, money);
                            rowInts[0] += money;

                        }
                    }
                    else if (betvalue[i].ContainsKey(name))
                    {

                        betMoney -= betvalue[i][name];
                        rowInts[0] -= betvalue[i][name];
                        betvalue[i].Remove(name);
                    }

                    name = button.sp;
                }

                if (apBool)
                {

                    name = button.ap;

                    if (money > 0)
                    {
                        if (betvalue[i].ContainsKey(name))
                        {
                            int moneyGot = betvalue[i][name];
                            if (moneyGot >= money)
                            {

                                int vari = moneyGot - money;
                                betMoney -= vari;

                                betvalue[i][name] = money;
                                rowInts[0] -= vari;
                            }
                            else
                            {
                                int vari2 = money - moneyGot;

                                betMoney += vari2;
                                betvalue[i][name] = money;
                                rowInts[0] += vari2;
                            }

                        }
                        else
                        {
                            betMoney += money;

                            betvalue[i].Add(name, money);
                            rowInts[0] += money;

                        }
                    }
                    else if (betvalue[i].ContainsKey(name))
                    {

                        betMoney -= betvalue[i][name];
                        rowInts[0] -= betvalue[i][name];
                        betvalue[i].Remove(name);
                    }
                    name = button.ap;
                }

            }
        }
        // Total = sum of all rows.
        betMoney = 0;
        for (int i = 0; i < rowInts.Length; i++)
        {
            betMoney += rowInts[i];
        }
        mainmoneyText.text = mainMoney.ToString();
        // With advance draw times selected, betText shows the total times their count. For
        // example, betMoney 30 with 3 times shows 90, and betDoubleText shows 180 at multiplier 2,
        // or 900 in scene 3, which uses 10.
        if (apimain.advancebet.selectedTimes.Count > 0)
        {
            betText.text = (betMoney * apimain.advancebet.selectedTimes.Count).ToString();
            if (sceneNum == 3)
            {
                betDoubleText.text = (betMoney * apimain.advancebet.selectedTimes.Count * 10).ToString();
            }
            else
            {
                // Outside scene 3, positive rows show twice their total. With draw times selected,
                // zero rows keep their previous text; without them, zero rows are blanked.
                for (int i = 0; i < rowTexts.Length; i++)
                {
                    if (rowInts[i] > 0)
                    {
                        rowTexts[i].text = (rowInts[i] * 2).ToString();
                    }
                }
              
                betDoubleText.text = (betMoney * apimain.advancebet.selectedTimes.Count * multiplier).ToString();
            }
            Debug.Log(apimain.advancebet.selectedTimes.Count);
        }
        else
        {
            betText.text = betMoney.ToString();
            if (sceneNum == 3)
            {
                betDoubleText.text = (betMoney * 10).ToString();
            }
            else
            {
                for (int i = 0; i < rowTexts.Length; i++)
                {
                    if (rowInts[i] > 0)
                    {
                        rowTexts[i].text = (rowInts[i] * 2).ToString();
                    }
                    else
                    {
                        rowTexts[i].text = "";
                    }
                }

                betDoubleText.text = (betMoney * multiplier).ToString();
            }
        }
    }

    /// <summary>
    /// F2 mode: resets everything, uses multiplied row totals (fThree false) with multiplier 2,
    /// leaves only the two-times toggle enabled, and shows each row's multiplier label as "*n".
    /// </summary>
    public void ftwoFunc()
    {

        ftwo.interactable = false;
        fthree.interactable = true;
        // The clear runs before fThree changes, so no stake counted under one scheme is later
        // removed under the other.
        clearFunc();
        fThree = false;
        toggleDisable.SetActive(true);
        multiplier = 2;
        twoMult.enabled = true;
        fourMult.enabled = false;
        sixMult.enabled = false;
        tenMult.enabled = false;

        for (int i = 0; i < multiplyTexts.Length; i++)
        {
            multiplyTexts[i].text = "*" + multiplyInts[i].ToString();
        }
    }
    /// <summary>
    /// F3 mode: resets everything, counts stakes unscaled (fThree true), hides toggleDisable, and
    /// labels every row "*2"; multiplier keeps its previous value.
    /// </summary>
    public void fthreeFunc()
    {
        Debug.Log("ranTwo");
        ftwo.interactable = true;
        fthree.interactable = false;
        clearFunc();
        toggleDisable.SetActive(false);
        // Set after the clear, so later row updates add raw stakes.
        fThree = true;
        for (int i = 0; i < multiplyTexts.Length; i++)
        {
            multiplyTexts[i].text = "*2";
        }
    }
    /// <summary>
    /// Flushes the page into enabled groups under standard names and stores the clicked name as
    /// initialsSeries. It then renames the cells from initials and reloads them from copyGroup.
    /// </summary>
    public void tripleLogicSeries()
    {

        for (int j = 0; j < betvalue.Length; j++)
        {
            if (groupToggle[j].isOn)
            {
                // Only cells with a positive stake are written, and rows are not adjusted.
                for (int i = 0; i < allTarget.Length; i++)
                {
                    if (allTarget[i].Money > 0)
                    {
                        if (!betvalue[j].ContainsKey(allTarget[i].nameInt))
                        {
                            betvalue[j].Add(allTarget[i].nameInt, allTarget[i].Money);
                        }
                        else
                        {
                            betvalue[j][allTarget[i].nameInt] = allTarget[i].Money;
                        }
                    }
                }
            }  
        }
        initialsSeries = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name;
        for (int i = 0; i < allTarget.Length; i++)
        {
            if (i < 10)
            {
                allTarget[i].nameInt = initials + "0" + i.ToString();
                allTarget[i].nameText.text = allTarget[i].nameInt;
            }
            else
            {
                allTarget[i].nameInt = initials + i.ToString();
                allTarget[i].nameText.text = allTarget[i].nameInt;
            }
            // Cells whose new name is absent from copyGroup are zeroed.
            if (betvalue[copyGroup].ContainsKey(allTarget[i].nameInt))
            {
                allTarget[i].Money = betvalue[copyGroup][allTarget[i].nameInt];
                allTarget[i].middleMoney = betvalue[copyGroup][allTarget[i].nameInt];
                allTarget[i].thisVal = betvalue[copyGroup][allTarget[i].nameInt];
                allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
            }
            else
            {
                allTarget[i].Money = 0;
                allTarget[i].middleMoney = 0;
                allTarget[i].thisVal = 0;
                allTarget[i].inputField.text = "";
            }
        }
    }

    /// <summary>
    /// Flushes the page, then makes the clicked set current. Its name, which must parse as an int,
    /// becomes initials and chooses the border colour, and the cells are renamed and reloaded from
    /// copyGroup.
    /// </summary>
    public void tripleLogicSets()
    {

        for (int j = 0; j < betvalue.Length; j++)
        {
            if (groupToggle[j].isOn)
            {
                for (int i = 0; i < allTarget.Length; i++)
                {
                    if (allTarget[i].Money > 0)
                    {
                        if (!betvalue[j].ContainsKey(allTarget[i].nameInt))
                        {
                            betvalue[j].Add(allTarget[i].nameInt, allTarget[i].Money);
                        }
                        else
                        {
                            betvalue[j][allTarget[i].nameInt] = allTarget[i].Money;
                        }
                    }
                }
            }
               
        }
        initials = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name;
        Debug.Log("meee");
        // The border colour index is the set number, so borderColor needs an entry for each set
        // that can be clicked.
        border.color = borderColor[int.Parse(initials)];
        // With initials "3", cell 7 becomes "307" and cell 42 becomes "342".
        for (int i = 0; i < allTarget.Length; i++)
        {
            if (i < 10)
            {
                allTarget[i].nameInt = initials + "0" + i.ToString();
                allTarget[i].nameText.text = allTarget[i].nameInt;
            }
            else
            {
                allTarget[i].nameInt = initials + i.ToString();
                allTarget[i].nameText.text = allTarget[i].nameInt;
            }
            if (betvalue[copyGroup].ContainsKey(allTarget[i].nameInt))
            {
                allTarget[i].Money = betvalue[copyGroup][allTarget[i].nameInt];
                allTarget[i].middleMoney = betvalue[copyGroup][allTarget[i].nameInt];
                allTarget[i].thisVal = betvalue[copyGroup][allTarget[i].nameInt];
                allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
            }
            else
            {
                allTarget[i].Money = 0;
                allTarget[i].middleMoney = 0;
                allTarget[i].thisVal = 0;
                allTarget[i].inputField.text = "";
            }
        }
    }

    /// <summary>
    /// Reconciles the grid with every selected set in scenes 2 and 3. For each selected set j and
    /// enabled group, the cells are renamed under prefix j, and each positive cell stake is written
    /// to its key, moving rowInts[j] and betMoney by the difference. The same cell stakes are
    /// therefore applied to every selected set.
    /// </summary>
    public void tripleLogicSeriesCheck()
    {
        int trueCount = 0;
        for (int i = 0; i < series.Length; i++)
        {
            if (!series[i])
            {
                trueCount++;
            }
        }
        if (trueCount == 10)
        {
            allSeries.isOn = true;
        }
        // When the caller has raised toggleYes, the clicked object is ignored and initialsSeries
        // keeps its value.
        if (!toggleYes)
        {
            initialsSeries = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name;
        }
       
        if (sceneNum == 3 || sceneNum == 2)
        {
            for (int j = 0; j < setsBool.Length; j++)
            {
                if (setsBool[j])
                {
                    // The set index j becomes the prefix as a digit: set 2 with cell 5 gives
                    // "205".
                    initials = j.ToString();
                    for (int z = 0; z < betvalue.Length; z++)
                    {
                        if (!groupToggle[z].isOn)
                        {
                            continue;
                        }
                        // Renaming is repeated for each enabled group, giving the same names each
                        // time.
                        for (int i = 0; i < allTarget.Length; i++)
                        {
                            if (i < 10)
                            {
                                allTarget[i].nameInt = initials + "0" + i.ToString();
                                allTarget[i].nameText.text = allTarget[i].nameInt;
                            }
                            else
                            {
                                allTarget[i].nameInt = initials + i.ToString();
                                allTarget[i].nameText.text = allTarget[i].nameInt;
                            }
                            // Cells with a zero stake are skipped, so this method never removes
                            // keys; removal goes through the clear methods.
                            if (allTarget[i].Money > 0)
                            {
                                if (betvalue[z].ContainsKey(allTarget[i].nameInt))
                                {
                                    int hold = (betvalue[z][allTarget[i].nameInt]);
                                    // Example: stored 10, cell 4, multiplyInts[j] 3 gives vari 6,
                                    // so betMoney and rowInts[j] fall by 18 and the key becomes 4.
                                    // Equal values take the other branch with a zero difference.
                                    if (hold > allTarget[i].Money)
                                    {
                                        int vari = (hold - allTarget[i].Money);
                                        if (!fThree)
                                        {
                                            int inInt = vari * multiplyInts[j];
                                            betMoney -= inInt;
                                            Debug.Log(vari);
                                            // The stored stake is replaced by the cell's value.
                                            betvalue[z][allTarget[i].nameInt] = allTarget[i].Money;
                                            int tempNum = j;
                                            rowInts[tempNum] -= inInt;
                                            rowTexts[tempNum].text = rowInts[tempNum].ToString();
                                            if (sceneNum == 1)
                                            {
                                                rowRangeTwo[tempNum].text = (rowInts[tempNum] * 2).ToString();
                                            }
                                        }
                                        else
                                        {
                                            betMoney -= vari;
                                            Debug.Log(vari);
                                            betvalue[z][allTarget[i].nameInt] = allTarget[i].Money;
                                            int tempNum = j;
                                            rowInts[tempNum] -= vari;
                                            rowTexts[tempNum].text = rowInts[tempNum].ToString();
                                            if (sceneNum == 1)
                                            {
                                                rowRangeTwo[tempNum].text = (rowInts[tempNum] * 2).ToString();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        int vari = (allTarget[i].Money - hold);
                                        if (!fThree)
                                        {
                                            int inInt = vari * multiplyInts[j];
                                            betMoney += inInt;
                                            Debug.Log(vari);
                                            betvalue[z][allTarget[i].nameInt] = allTarget[i].Money;
                                            int tempNum = j;
                                            rowInts[tempNum] += inInt;
                                            rowTexts[tempNum].text = rowInts[tempNum].ToString();
                                            if (sceneNum == 1)
                                            {
                                                rowRangeTwo[tempNum].text = (rowInts[tempNum] * 2).ToString();
                                            }
                                        }
                                        else
                                        {
                                            betMoney += vari;
                                            Debug.Log(vari);
                                            betvalue[z][allTarget[i].nameInt] = allTarget[i].Money;
                                            int tempNum = j;
                                            rowInts[tempNum] += vari;
                                            rowTexts[tempNum].text = rowInts[tempNum].ToString();
                                            if (sceneNum == 1)
                                            {
                                                rowRangeTwo[tempNum].text = (rowInts[tempNum] * 2).ToString();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // New key: the whole stake, scaled unless fThree, is added to
                                    // betMoney and row j.
                                    betvalue[z].Add(allTarget[i].nameInt, allTarget[i].Money);
                                    if (!fThree)
                                    {
                                        int inInt = allTarget[i].Money * multiplyInts[j];
                                        Debug.Log(multiplyInts[j]);
                                        betMoney += inInt;
                                        betvalue[z][allTarget[i].nameInt] = allTarget[i].Money;
                                        rowInts[j] += inInt;
                                        rowTexts[j].text = rowInts[j].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[j].text = (rowInts[j] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        betMoney += allTarget[i].Money;
                                        betvalue[z][allTarget[i].nameInt] = allTarget[i].Money;
                                        rowInts[j] += allTarget[i].Money;
                                        rowTexts[j].text = rowInts[j].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[j].text = (rowInts[j] * 2).ToString();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            mainmoneyText.text = mainMoney.ToString();
            // Totals are redrawn only in scenes 2 and 3, inside the same branch as the
            // reconciliation.
            if (apimain.advancebet.selectedTimes.Count > 0)
            {
                betText.text = (betMoney * apimain.advancebet.selectedTimes.Count).ToString();
                if (sceneNum == 3)
                {
                    betDoubleText.text = (betMoney * apimain.advancebet.selectedTimes.Count * 10).ToString();
                }
                else
                {
                    betDoubleText.text = (betMoney * apimain.advancebet.selectedTimes.Count * multiplier).ToString();
                }
                Debug.Log(apimain.advancebet.selectedTimes.Count);
            }
            else
            {
                betText.text = betMoney.ToString();
                if (sceneNum == 3)
                {
                    betDoubleText.text = (betMoney * 10).ToString();
                }
                else
                {
                    betDoubleText.text = (betMoney * multiplier).ToString();
                }
            }
        }
    }

    /// <summary>
    /// Scene 3 counterpart of tripleLogicSeriesCheck, driven by sets. The clicked set chooses
    /// initials unless toggleYes is up. Then, for each enabled group and selected series, the cells
    /// are renamed under initials and positive stakes are written, with box keys adding "B".
    /// </summary>
    public void tripleLogicSetsCheck()
    {
        Debug.Log("asdasd");
        int count = 0;
        int trueCount = 0;
        for (int i = 0; i < series.Length; i++)
        {
            if (!sets[i])
            {
                trueCount++;
            }
        }

        if (trueCount == 10)
        {
            allSets.isOn = true;
        }

        // The clicked object's name, parsed as an int, indexes alphaNames.
        int number = int.Parse(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
        if (!toggleYes)
        {
            initials = alphaNames[number];
        }
        // Only scene 3 reconciles here; other scenes reach only the total redraw below.
        if (sceneNum == 3)
        {
            for (int n =0;n<groupToggle.Length;n++)
            {
                if (groupToggle[n].isOn)
                {
                    for (int j = 0; j < seriesBool.Length; j++)
                    {
                        if (seriesBool[j])
                        {
                            count++;
                            // initialsSeries follows the series loop, ending on the highest
                            // selected series.
                            initialsSeries = j.ToString();

                            for (int i = 0; i < allTarget.Length; i++)
                            {
                                if (i < 10)
                                {
                                    allTarget[i].nameInt = initials + "0" + i.ToString();
                                    allTarget[i].nameText.text = allTarget[i].nameInt;
                                }
                                else
                                {
                                    allTarget[i].nameInt = initials + i.ToString();
                                    allTarget[i].nameText.text = allTarget[i].nameInt;
                                }

                                if (allTarget[i].Money >0)
                                {
                                    string name = "";

                                    // In box mode the key gains "B", so box and standard stakes
                                    // for the same name stay separate.
                                    if (sceneNum == 3)
                                    {
                                        if (!BoxButton.interactable)
                                        {
                                            name = allTarget[i].nameInt + "B";
                                        }
                                        else
                                        {
                                            name = allTarget[i].nameInt;
                                        }
                                    }
                                    if (betvalue[n].ContainsKey(name))
                                    {
                                        int hold = (betvalue[n][name]);
                                        if (hold > allTarget[i].Money)
                                        {
                                            int vari = (hold - allTarget[i].Money);
                                            if (!fThree)
                                            {
                                                // The row comes from the key's first character
                                                // through alphaNames.IndexOf, so "C05" counts in the
                                                // row of "C".
                                                int tempNum = alphaNames.IndexOf(name[0].ToString());
                                                // Changes to an existing key scale by
                                                // multiplyInts[j] of the series loop; a new key
                                                // scales by multiplyInts of its row.
                                                int inInt = vari * multiplyInts[j];
                                                Debug.Log(multiplyInts[j]);
                                                betMoney -= inInt;
                                                Debug.Log(vari);
                                                betvalue[n][name] = allTarget[i].Money;

                                                rowInts[tempNum] -= inInt;
                                                rowTexts[tempNum].text = rowInts[tempNum].ToString();
                                                if (sceneNum == 1)
                                                {
                                                    rowRangeTwo[tempNum].text = (rowInts[tempNum] * 2).ToString();
                                                }
                                            }
                                            else
                                            {
                                                int tempNum = alphaNames.IndexOf(name[0].ToString());
                                                betMoney -= vari;
                                                Debug.Log(vari);
                                                betvalue[n][name] = allTarget[i].Money;

                                                rowInts[tempNum] -= vari;
                                                rowTexts[tempNum].text = rowInts[tempNum].ToString();
                                                if (sceneNum == 1)
                                                {
                                                    rowRangeTwo[tempNum].text = (rowInts[tempNum] * 2).ToString();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            int vari = (allTarget[i].Money - hold);
                                            if (!fThree)
                                            {
                                                int tempNum = alphaNames.IndexOf(name[0].ToString());
                                                int inInt = vari * multiplyInts[j];
                                                betMoney += inInt;
                                                Debug.Log(vari);
                                                betvalue[n][name] = allTarget[i].Money;

                                                rowInts[tempNum] += inInt;
                                                rowTexts[tempNum].text = rowInts[tempNum].ToString();
                                                if (sceneNum == 1)
                                                {
                                                    rowRangeTwo[tempNum].text = (rowInts[tempNum] * 2).ToString();
                                                }
                                            }
                                            else
                                            {
                                                betMoney += vari;
                                                betvalue[n][name] = allTarget[i].Money;
                                                int tempNum = alphaNames.IndexOf(name[0].ToString());
                                                rowInts[tempNum] += vari;
                                                rowTexts[tempNum].text = rowInts[tempNum].ToString();
                                                if (sceneNum == 1)
                                                {
                                                    rowRangeTwo[tempNum].text = (rowInts[tempNum] * 2).ToString();
                                                }
                                            }

                                        }
                                    }
                                    else
                                    {
                                        // New key: added first, then counted in full (scaled
                                        // unless fThree) in its row and in betMoney.
                                        betvalue[n].Add(name, allTarget[i].Money);
                                        int tempNum = alphaNames.IndexOf(name[0].ToString());
                                        if (!fThree)
                                        {
                                            int inInt = allTarget[i].Money * multiplyInts[tempNum];
                                            Debug.Log(multiplyInts[j]);
                                            betMoney += inInt;
                                            betvalue[n][name] = allTarget[i].Money;
                                           
                                            rowInts[tempNum] += inInt;
                                            rowTexts[tempNum].text = rowInts[tempNum].ToString();
                                            if (sceneNum == 1)
                                            {
                                                rowRangeTwo[tempNum].text = (rowInts[tempNum] * 2).ToString();
                                            }
                                        }
                                        else
                                        {
                                            Debug.Log(tempNum);
                                            betMoney += allTarget[i].Money;
                                            betvalue[n][name] = allTarget[i].Money;
                                            
                                            rowInts[tempNum] += allTarget[i].Money;
                                            rowTexts[tempNum].text = rowInts[tempNum].ToString();
                                            if (sceneNum == 1)
                                            {
                                                rowRangeTwo[tempNum].text = (rowInts[tempNum] * 2).ToString();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Once 10 (group, series) passes have run, allSeries is switched on.
        if (count == 10)
        {
            allSeries.isOn = true;
        }
        mainmoneyText.text = mainMoney.ToString();
        if (apimain.advancebet.selectedTimes.Count > 0)
        {
            betText.text = (betMoney * apimain.advancebet.selectedTimes.Count).ToString();
            if (sceneNum == 3)
            {
                betDoubleText.text = (betMoney * apimain.advancebet.selectedTimes.Count * 10).ToString();
            }
            else
            {
                betDoubleText.text = (betMoney * apimain.advancebet.selectedTimes.Count * multiplier).ToString();
            }
            Debug.Log(apimain.advancebet.selectedTimes.Count);
        }
        else
        {
            betText.text = betMoney.ToString();
            if (sceneNum == 3)
            {
                betDoubleText.text = (betMoney * 10).ToString();
            }
            else
            {
                betDoubleText.text = (betMoney * multiplier).ToString();
            }
        }
    }

    /// <summary>
    /// Selects one series on its own. It empties multBets, switches every series off under
    /// toggleYes, flushes the page under standard names, and marks the clicked series. It then
    /// renames the cells as series + set + two digits, reloads them from copyGroup, relabels the
    /// row ranges, and refills the result texts for that series.
    /// </summary>
    public void tripleLogicSeriesClear()
    {
        Debug.Log("whay");
        toggleYes = true;
        for (int i = 0; i < multBets.Length; i++)
        {
            multBets[i].money = 0;
            multBets[i].tmpIn.text = "";
        }
        // seriesBool is cleared along with the toggles, so only the clicked series stays marked.
        for (int i = 0; i < series.Length; i++)
        {
            series[i].isOn = false;
            seriesBool[i] = false;
        }
        // The flush uses the names the cells had before renaming.
        for (int j = 0; j < betvalue.Length; j++)
        {
            if (groupToggle[j].isOn)
            {
                for (int i = 0; i < allTarget.Length; i++)
                {
                    if (allTarget[i].Money > 0)
                    {
                        if (!betvalue[j].ContainsKey(allTarget[i].nameInt))
                        {
                            betvalue[j].Add(allTarget[i].nameInt, allTarget[i].Money);
                        }
                        else
                        {
                            betvalue[j][allTarget[i].nameInt] = allTarget[i].Money;
                        }
                    }
                }
            }
        }
        initialsSeries = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name;
        // The clicked name must parse as a series index.
        seriesBool[int.Parse(initialsSeries)] = true;
        
        for (int i = 0; i < allTarget.Length; i++)
        {
            if (i < 10)
            {
                // initialsSeries "2" with initials "5" turns cell 7 into "2507".
                allTarget[i].nameInt = initialsSeries + initials + "0" + i.ToString();
                allTarget[i].nameText.text = allTarget[i].nameInt;
            }
            else
            {
                allTarget[i].nameInt = initialsSeries + initials + i.ToString();
                allTarget[i].nameText.text = allTarget[i].nameInt;
            }
            // Cells with no stored stake under the new name are zeroed.
            if (betvalue[copyGroup].ContainsKey(allTarget[i].nameInt))
            {
                allTarget[i].Money = betvalue[copyGroup][allTarget[i].nameInt];
                allTarget[i].middleMoney = betvalue[copyGroup][allTarget[i].nameInt];
                allTarget[i].thisVal = betvalue[copyGroup][allTarget[i].nameInt];
                allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
            }
            else
            {
                allTarget[i].Money = 0;
                allTarget[i].middleMoney = 0;
                allTarget[i].thisVal = 0;
                allTarget[i].inputField.text = "";
            }
        }
        // Row 3 of series 2 is labelled "2300-2399".
        for (int i = 0; i < rowRange.Length; i++)
        {
            rowRange[i].text = initialsSeries + i.ToString() + "00-" + initialsSeries + i.ToString() + "99";
        }
        toggleYes = false;
        Debug.Log("0020");
        // Every result text is blanked, then each result string is placed by its characters: the
        // second must match the series digit and the third picks the slot. Result strings
        // therefore need at least three characters, with digits in those two places.
        for (int i = 0; i < apimain.resultText.Length; i++)
        {
            apimain.resultText[i].text = "";
        }
        // initialsSeries must parse as an int for this comparison.
        int first = int.Parse(initialsSeries);
        foreach(string value in apimain.results)
        {
            
           int midNum = int.Parse(value[1].ToString());
            int lastNum=int.Parse(value[2].ToString());
            if (midNum == first)
            {
                apimain.resultText[lastNum].text += value;
            }

        }

    }

    /// <summary>
    /// Removes every stake whose key starts with the character in first from each enabled group,
    /// and subtracts it from the row named by the key's second character, scaled unless fThree.
    /// Rows are then redrawn and betMoney recounted. If the page belonged to that series, it is
    /// rebuilt from the remaining selected series and set.
    /// </summary>
    public void seriesIndiClear(string first)
    {

        Debug.Log("whay");
        // toRemove is filled during enumeration and applied afterwards, because a SortedDictionary
        // cannot be changed while it is enumerated. It carries over between groups, and removing a
        // key a group lacks just returns false.
        List<string> toRemove = new List<string>();
        for (int j = 0; j < betvalue.Length; j++)
        {
            if (groupToggle[j].isOn)
            {
                foreach (KeyValuePair<string, int> entry in betvalue[j])
                {

                    // Only the first character is compared, so first has to be a one-character
                    // string to match.
                    if (entry.Key[0].ToString() == first)
                    {
                        toRemove.Add(entry.Key);
                        Debug.Log(entry.Key[1]);
                        if (!fThree)
                        {
                            // Example: key "3412" holding 5 with multiplyInts[4] 2 lowers
                            // rowInts[4] by 10.
                            int row = int.Parse(entry.Key[1].ToString());
                            rowInts[row] -= entry.Value * multiplyInts[row];
                            Debug.Log("fthree");
                        }
                        else
                        {
                            int row = int.Parse(entry.Key[1].ToString());
                            rowInts[row] -= entry.Value;

                            Debug.Log("fthree");
                        }
                    }
                }
                // Removal happens after the enumeration has finished.
                for (int i = 0; i < toRemove.Count; i++)
                {
                    betvalue[j].Remove(toRemove[i]);
                }
            }
        }
        // betMoney is rebuilt from all rows while each row label is redrawn.
        betMoney = 0;
        for (int i = 0; i < rowInts.Length; i++)
        {
            rowTexts[i].text = rowInts[i].ToString();
            if (sceneNum == 1)
            {
                rowRangeTwo[i].text = (rowInts[i] * 2).ToString();
            }
            betMoney += rowInts[i];
        }

        if (allTarget[0].nameInt[0].ToString() == first)
        {
            // The loop keeps the highest selected series and set indexes as the new prefixes.
            for (int i = 0; i < seriesBool.Length; i++)
            {
                if (seriesBool[i])
                {
                    initialsSeries = i.ToString();
                }
                if (setsBool[i])
                {
                    initials = i.ToString();
                }
            }
                // Renamed cells take their stake from copyGroup, or zero when it holds none.
                for (int k = 0; k < allTarget.Length; k++)
                {
                    if (k < 10)
                    {
                        allTarget[k].nameInt = initialsSeries + initials + "0" + k.ToString();
                        allTarget[k].nameText.text = allTarget[k].nameInt;
                    }
                    else
                    {
                        allTarget[k].nameInt = initialsSeries + initials + k.ToString();
                        allTarget[k].nameText.text = allTarget[k].nameInt;
                    }
                    if (betvalue[copyGroup].ContainsKey(allTarget[k].nameInt))
                    {
                        allTarget[k].Money = betvalue[copyGroup][allTarget[k].nameInt];
                        allTarget[k].middleMoney = betvalue[copyGroup][allTarget[k].nameInt];
                        allTarget[k].thisVal = betvalue[copyGroup][allTarget[k].nameInt];
                        allTarget[k].inputField.text = allTarget[k].thisVal.ToString();
                    }
                    else
                    {
                        allTarget[k].Money = 0;
                        allTarget[k].middleMoney = 0;
                        allTarget[k].thisVal = 0;
                        allTarget[k].inputField.text = "";
                    }
                }
        }
        // seriesYes is up while allSeries is switched off, so allSeriesToggle skips its bulk
        // clear.
        seriesYes = true;
        allSeries.isOn = false;
        seriesYes = false;

        // Redraws the balance and totals; betDoubleText uses 10 in scene 3 and multiplier
        // elsewhere.
        mainmoneyText.text = mainMoney.ToString();
        betText.text = betMoney.ToString();

        if (sceneNum == 3)
		{
            betDoubleText.text = (betMoney * 10).ToString();
        }
        else
		{
            betDoubleText.text = (betMoney * multiplier).ToString();
        }
        
    }

    /// <summary>
    /// Removes every stake of one set from each enabled group and subtracts the raw stakes from
    /// rowInts[setIndex], then redraws rows and totals. If the page belonged to that set, it is
    /// renamed to the highest remaining selected set. When no set is left, the grid is zeroed and
    /// set 0 is marked.
    /// </summary>
    public void setsIndiClear(string first)
    {

        List<string> toRemove = new List<string>();

        int setIndex = int.Parse(first);
        // In scene 2, the set number is turned into its alphaNames prefix before matching.
        if (sceneNum == 2)
        {
            first = alphaNames[int.Parse(first)];

        }
        for (int j = 0; j < betvalue.Length; j++)
        {
            if (groupToggle[j].isOn)
            {
                foreach (KeyValuePair<string, int> second in betvalue[j])
                {

                    // Scene 1 keys carry the set in their second character (series first); other
                    // scenes carry it in their first.
                    if (second.Key[sceneNum == 1 ? 1 : 0].ToString() == first)
                    {
                        Debug.Log(second.Key[0].ToString() + "  " + first);
                        // The stake is subtracted without multiplyInts, whatever fThree is.
                        rowInts[setIndex] -= (second.Value);
                        toRemove.Add(second.Key);
                    }
                }
                // Keys are removed after the enumeration; as in seriesIndiClear, the list carries
                // over between groups.
                for (int i = 0; i < toRemove.Count; i++)
                {
                    betvalue[j].Remove(toRemove[i]);
                    Debug.Log(toRemove[i]);
                }
            }
        }

        // The page is rebuilt only when its prefix matches the cleared set.
        if (allTarget[0].nameInt[0].ToString() == first)
        {
            for (int i = 0; i < seriesBool.Length; i++)
            {
                if (setsBool[i])
                {
                    initials = alphaNames[i];
                }
            }

            if (sceneNum == 3 || sceneNum == 2)
            {

                for (int k = 0; k < allTarget.Length; k++)
                {
                    if (k < 10)
                    {
                        allTarget[k].nameInt = initials + "0" + k.ToString();
                        allTarget[k].nameText.text = allTarget[k].nameInt;
                    }
                    else
                    {
                        allTarget[k].nameInt = initials + k.ToString();
                        allTarget[k].nameText.text = allTarget[k].nameInt;
                    }
                    // Only cells with a stored key are refilled here; the others keep their
                    // values.
                    if (betvalue[copyGroup].ContainsKey(allTarget[k].nameInt))
                    {
                        Debug.Log(betvalue[copyGroup][allTarget[k].nameInt]);
                        allTarget[k].Money = betvalue[copyGroup][allTarget[k].nameInt];
                        allTarget[k].middleMoney = betvalue[copyGroup][allTarget[k].nameInt];
                        allTarget[k].thisVal = betvalue[copyGroup][allTarget[k].nameInt];
                        allTarget[k].inputField.text = allTarget[k].thisVal.ToString();
                    }
                }
            }
        }
        mainmoneyText.text = mainMoney.ToString();
        betText.text = betMoney.ToString();
        Debug.Log(first);
        // The cleared set's row label is blanked before the rows are redrawn below.
        rowTexts[setIndex].text = "";
        if (sceneNum == 1)
        {
            // In scene 1, first is still the set digit, so it also indexes the doubled label.
            rowRangeTwo[int.Parse(first)].text = "";
        }
        // seriesYes guards the change to allSets.isOn below.
        seriesYes = true;
        betMoney = 0;
        // Scene 2 shows twice each positive row; other scenes show the plain row total.
        if (sceneNum == 2)
        {
            for (int i = 0; i < rowInts.Length; i++)
            {
                if (rowInts[i] > 0)
                {
                    rowTexts[i].text = (rowInts[i] * 2).ToString();
                }
                betMoney += rowInts[i];
            }
        }
        else
        {
            for (int i = 0; i < rowInts.Length; i++)
            {
                rowTexts[i].text = rowInts[i].ToString();
                if (sceneNum == 1)
                {
                    rowRangeTwo[i].text = (rowInts[i] * 2).ToString();
                }
                betMoney += rowInts[i];
            }
        }




        allSets.isOn = false;
        seriesYes = false;
        int trueCount = 0;
        mainmoneyText.text = mainMoney.ToString();
        betText.text = betMoney.ToString();
        // trueCount reaches sets.Length on the last pass only when no set is selected; then every
        // cell is zeroed and set 0 is marked.
        for (int i = 0; i < sets.Length; i++)
        {
            if (!setsBool[i])
            {
                trueCount++;
            }
            if (trueCount == sets.Length)
            {
                
                
                for (int j = 0; j < allTarget.Length; j++)
                {
                    allTarget[j].Money = 0;
                    allTarget[j].middleMoney = 0;
                    allTarget[j].thisVal = 0;
                    allTarget[j].inputField.text = "";
                    Debug.Log(allTarget[i].inputField.text);
                }
                // Set 0 becomes the fallback selection.
                setsBool[0] = true;
            }
        }
        Debug.Log(allTarget[0].inputField.text);
        // betDoubleText uses 10 in scene 3 and multiplier elsewhere.
        betDoubleText.text = (betMoney * (sceneNum == 3 ? 10 : multiplier)).ToString();
    }

    /// <summary>
    /// Selects one set on its own. It empties multBets, switches every set off and whitens the
    /// swatches under toggleYes, and flushes the page, using box keys in scene 3 box mode. It then
    /// makes the clicked set current and reloads its cells from copyGroup.
    /// </summary>
    public void tripleLogicSetsClear()
    {
            Debug.Log("ghghgh");
            for (int i = 0; i < multBets.Length; i++)
            {
                multBets[i].money = 0;
                multBets[i].tmpIn.text = "";
            }
            // toggleYes is up while the set toggles change, so the check handlers they fire keep
            // the current prefixes.
            toggleYes = true;
            for (int i = 0; i < sets.Length; i++)
            {
                sets[i].isOn = false;
                setsBool[i] = false;
                colorSets[i].color = Color.white;
            }


            string name="";
            // The flush runs before the prefix changes, so the stakes land under the old page's
            // names.
            for (int j = 0; j < groupToggle.Length; j++)
            {
                if (groupToggle[j].isOn)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (allTarget[i].Money > 0)
                        {
                            if (sceneNum == 3)
                            {
                                if (!BoxButton.interactable)
                                {
                                    name = allTarget[i].nameInt + "B";
                                }
                                else
                                {
                                    name = allTarget[i].nameInt;
                                }
                            }
                            else
                            {
                                name = allTarget[i].nameInt;
                            }

                            // Cells with a zero stake are not removed by the flush.
                            if (!betvalue[j].ContainsKey(name))
                            {
                                betvalue[j].Add(name, allTarget[i].Money);
                                      
                            }
                            else
                            {
                                betvalue[j][name] = allTarget[i].Money;
                            }
                        }
                    }
                }
            }
            
            // The clicked object's name, parsed as an int, is the set index; in scene 2 it is also
            // passed to hkUP.j.
            int tempSets = int.Parse(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
        if (sceneNum == 2)
        {
            hkUP.j = tempSets;
        }
        // The prefix is the set's alphaNames entry, so set 2 with cell 7 gives alphaNames[2] +
        // "07".
        initials = alphaNames[tempSets];
            // Only the clicked set is marked, since all were cleared above.
            setsBool[tempSets] = true;
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (i < 10)
                {
                    allTarget[i].nameInt = initials + "0" + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                else
                {
                    allTarget[i].nameInt = initials + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }

                if (sceneNum == 3)
                {
                    if (!BoxButton.interactable)
                    {
                        name = allTarget[i].nameInt + "B";
                    }
                    else
                    {
                        name = allTarget[i].nameInt;
                    }
                }
                else
                {
                    name = allTarget[i].nameInt;
                }

            // The lookup uses the same key scheme as the flush, so box stakes reload in box mode.
            if (betvalue[copyGroup].ContainsKey(name))
                {
                    allTarget[i].Money = betvalue[copyGroup][name];
                    allTarget[i].middleMoney = betvalue[copyGroup][name];
                    allTarget[i].thisVal = betvalue[copyGroup][name];
                    allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                }
                else
                {
                    allTarget[i].Money = 0;
                    allTarget[i].middleMoney = 0;
                    allTarget[i].thisVal = 0;
                    allTarget[i].inputField.text = "";
                }
            }



            toggleYes = false;
       

    }
    /// <summary>
    /// Handler for the all-series toggle, skipped while seriesYes is up. When it turns on, every
    /// series is marked and tripleLogicSeriesCheck runs for each with toggleYes up, so the prefixes
    /// set here are kept. When it turns off, the grid, the enabled groups' dictionaries, every row
    /// and betMoney are zeroed, and only the page's own series stays marked.
    /// </summary>
    public void allSeriesToggle()
    {
        int count = 0;
        for (int i = 0; i < series.Length; i++)
        {
            if (!series[i])
            {
                count++;
            }
        }
        Debug.Log(count);
        // Raised for the whole method and lowered at the end in every branch.
        toggleYes = true;
        if (!seriesYes)
        {
            if (count < 10)
            {
                if (allSeries.isOn)
                {
                    // Each pass reconciles all selected sets again; after the first pass stored
                    // values already equal the cells, so the differences are zero.
                    for (int i = 0; i < series.Length; i++)
                    {
                        series[i].isOn = true;
                        seriesBool[i] = true;
                        initialsSeries = i.ToString();
                        tripleLogicSeriesCheck();
                    }

                }
                else
                {
                    toggleYes = true;
                    // The off branch zeroes the cells first, then the stored stakes.
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        allTarget[i].Money = 0;
                        allTarget[i].middleMoney = 0;
                        allTarget[i].thisVal = 0;
                        allTarget[i].inputField.text = "";
                    }
                    // Only enabled groups are emptied; disabled groups keep their stakes.
                    for (int j = 0; j < groupToggle.Length; j++)
                    {
                        if (groupToggle[j].isOn)
                        {
                            betvalue[j].Clear();
                        }
                    }
                        // Every row and its labels reset to zero and blank.
                        for (int i = 0; i < rowInts.Length; i++)
                    {
                        rowInts[i] = 0;
                        rowRangeTwo[i].text = "";
                        rowTexts[i].text = "";
                    }
                    betMoney = 0;
                    for (int i = 0; i < series.Length; i++)
                    {
                        series[i].isOn = false;
                        seriesBool[i] = false;
                    }
                    // The page's series is the first character of its name, which must be a digit.
                    seriesBool[int.Parse(allTarget[0].nameInt[0].ToString())] = true;
                     toggleYes = false;
                   
                }
            }
        }
        toggleYes = false;
    }

    /// <summary>
    /// Handler for the all-sets toggle, with the same shape as allSeriesToggle. When it turns on,
    /// each set is marked with its alphaNames prefix and tripleLogicSetsCheck runs. When it turns
    /// off, the set toggles, the grid and multBets are reset (scene 2 also runs clearFunc), and
    /// only the page's set stays marked.
    /// </summary>
    public void allSetsToggle()
    {
        int count = 0;
        for (int i = 0; i < series.Length; i++)
        {
            if (!sets[i])
            {
                count++;
            }
        }
        toggleYes = true;

        if (!seriesYes)
        {
            if (count < 10)
            {
                // initials is set before each check, and toggleYes keeps the check from
                // overwriting it from the clicked object.
                if (allSets.isOn)
                {
                    for (int i = 0; i < sets.Length; i++)
                    {
                        sets[i].isOn = true;
                        setsBool[i] = true;
                        initials = alphaNames[i];
                        Debug.Log("sd");
                        tripleLogicSetsCheck();
                    }
                }
                else
                {
                    toggleYes = true;
                    // The set toggles are switched off first, and setsBool is reset further down.
                    for (int i = 0; i < setsBool.Length; i++)
                    {
                        sets[i].isOn = false;
                    }
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        allTarget[i].Money = 0;
                        allTarget[i].middleMoney = 0;
                        allTarget[i].thisVal = 0;
                        allTarget[i].inputField.text = "";
                    }


                    for (int i = 0; i < multBets.Length; i++)
                    {
                        multBets[i].money = 0;
                        multBets[i].tmpIn.text = "";
                    }


                    // In scene 2 the off branch also empties every group through clearFunc.
                    if (sceneNum == 2)
                    {
                        clearFunc();
                    }

                    for (int i = 0; i < sets.Length; i++)
                    {
                        sets[i].isOn = false;
                        setsBool[i] = false;
                    }
                    
                    // The page's set is found from the first character of its name through
                    // alphaNames.
                    setsBool[alphaNames.IndexOf(allTarget[0].nameInt[0].ToString())] = true;
                    toggleYes = false;
                }
            }
        }
        toggleYes = false;
    }


    /// <summary>
    /// Handler for the first-half toggle, covering sets 0 to 9. It first drops setsBool for every
    /// set whose toggle is off. When it turns on, each of the ten sets is marked and checked. When
    /// it turns off, each is cleared through setsIndiClear, the grid is zeroed if the page is in
    /// that half, and rows 0 to 9 reset.
    /// </summary>
    public void allSetsToggleFirstHalf()

    {
        // Brings setsBool in line with toggles that are off before any key is built.
        for (int i = 0; i < sets.Length; i++)
        {
            if (!sets[i].isOn)
            {
                setsBool[i] = false;
            }
        }
        int count = 0;
        for (int i = 0; i < 10; i++)
        {
            if (!sets[i])
            {
                count++;
            }
        }
        toggleYes = true;

        if (!seriesYes)
        {
            if (count < 10)
            {
                // Each of sets 0 to 9 gets its prefix, and tripleLogicSetsCheck applies the cell
                // stakes to it.
                if (half.isOn)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        sets[i].isOn = true;
                        setsBool[i] = true;
                        initials = alphaNames[i];
                        tripleLogicSetsCheck();
                    }
                }
                else
                {
                    toggleYes = true;
                    // setsIndiClear redraws rows and totals on each call, so the totals are
                    // current after the loop.
                    for (int i = 0; i < 10; i++)
                    {
                        setsIndiClear(i.ToString());
                    }

                    // The grid is zeroed only if the page's set index is below 10.
                    if (alphaNames.IndexOf(allTarget[0].nameInt[0].ToString()) < 10)
                    {
                        for (int i = 0; i < allTarget.Length; i++)
                        {
                            allTarget[i].Money = 0;
                            allTarget[i].middleMoney = 0;
                            allTarget[i].thisVal = 0;
                            allTarget[i].inputField.text = "";
                        }

                    }
                    // Rows 0 to 9 are forced to zero and blank after the per-set clears.
                    for (int i = 0; i < 10; i++)
                    {
                        rowInts[i] = 0;
                        rowTexts[i].text = "";
                        if (sceneNum == 1)
                        {
                            rowRangeTwo[i].text = "";
                        }

                    }
                    for (int i = 0; i < 10; i++)
                    {
                        sets[i].isOn = false;
                        setsBool[i] = false;
                    }

                    // The page's own set stays marked even when it lies in the cleared half.
                    setsBool[alphaNames.IndexOf(allTarget[0].nameInt[0].ToString())] = true;
                    toggleYes = false;
                }
            }
        }
        toggleYes = false;


    }

    /// <summary>
    /// Second-half counterpart for sets from 10 up to sets.Length.
    /// </summary>
    public void allSetsToggleSecondHalf()

    {
        for (int i = 0; i < sets.Length; i++)
        {
            if (!sets[i].isOn)
            {
                setsBool[i] = false;
            }
        }
        int count = 0;
        for (int i = 10; i < series.Length; i++)
        {
            if (!sets[i])
            {
                count++;
            }
        }
        toggleYes = true;

        if (!seriesYes)
        {
            if (count < 10)
            {
                // Each set from 10 up gets its prefix and is checked.
                if (secondHalf.isOn)
                {
                    for (int i = 10; i < sets.Length; i++)
                    {
                        sets[i].isOn = true;
                        setsBool[i] = true;
                        initials = alphaNames[i];
                        tripleLogicSetsCheck();
                    }
                }
                else
                {
                    toggleYes = true;
                    // Each second-half set is cleared through setsIndiClear, which also recounts
                    // betMoney.
                    for (int i = 10; i < sets.Length; i++)
                    {
                        setsIndiClear(i.ToString());
                    }

                    // The grid is zeroed only when the page's set is in the second half.
                    if (alphaNames.IndexOf(allTarget[0].nameInt[0].ToString()) >= 10)
                    {
                        for (int i = 0; i < allTarget.Length; i++)
                        {
                            allTarget[i].Money = 0;
                            allTarget[i].middleMoney = 0;
                            allTarget[i].thisVal = 0;
                            allTarget[i].inputField.text = "";
                        }

                    }
                    for (int i = 10; i < rowInts.Length; i++)
                    {
                        rowInts[i] = 0;
                        rowTexts[i].text = "";
                        if (sceneNum == 1)
                        {
                            rowRangeTwo[i].text = "";
                        }

                    }
                    for (int i = 10; i < sets.Length; i++)
                    {
                        sets[i].isOn = false;
                        setsBool[i] = false;
                    }

                    setsBool[alphaNames.IndexOf(allTarget[0].nameInt[0].ToString())] = true;
                    Debug.Log(allTarget[0].nameInt[1].ToString());
                    toggleYes = false;
                }
            }
        }
        toggleYes = false;


    }

    /// <summary>
    /// Shows odd-index cells and hides even ones, working in pairs (i, i+1), so allTarget needs an
    /// even length; the first ten multBets follow the same pattern.
    /// </summary>
    public void evenButtons()
    {
        // The pair 0 and 1 hides cell 0 and shows cell 1.
        for (int i = 0; i < allTarget.Length; i+=2)
        {
            allTarget[i].gameObject.SetActive(false);
            allTarget[i].nameText.gameObject.SetActive(false);
            allTarget[i + 1].gameObject.SetActive(true);
            allTarget[i + 1].nameText.gameObject.SetActive(true);
        }

        // Only multBets 0 to 9 are switched here.
        for (int i = 0; i < 10; i+=2)
        {
            multBets[i].gameObject.SetActive(false);
            multBets[i + 1].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Reverse of evenButtons: shows even-index cells and hides odd ones.
    /// </summary>
    public void oddButtons()
    {
            for (int i = 1; i < allTarget.Length; i+=2)
        {
            allTarget[i].gameObject.SetActive(false);
            allTarget[i].nameText.gameObject.SetActive(false);
            allTarget[i- 1].gameObject.SetActive(true);
            allTarget[i- 1].nameText.gameObject.SetActive(true);
        }

        for (int i = 1; i < 10; i+=2)
        {
            multBets[i].gameObject.SetActive(false);
            multBets[i - 1].gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// Shows every cell and every multBets entry again.
    /// </summary>
    public void allButtons()
    {
        for (int i = 0; i < allTarget.Length; i ++)
        {
            allTarget[i].gameObject.SetActive(true);
            allTarget[i].nameText.gameObject.SetActive(true);
           
        }

        for (int i = 0; i < multBets.Length; i++)
        {
            multBets[i].gameObject.SetActive(true);
        }
    }

    public void seriesChanges()
    {
        tripleLogicSeriesCheck();
        
    }
    public void setsChanges()
    {
        tripleLogicSetsCheck();
    }
    /// <summary>
    /// Applies assignMoneyFunc to ten consecutive cells starting at the index in the clicked
    /// object's name: the name "20" covers cells 20 to 29.
    /// </summary>
    public void horiZontalRows()
    {
        int tempInt = int.Parse(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
        for (int i = tempInt; i < tempInt + 10; i++)
        {
            allTarget[i].assignMoneyFunc();
        }
    }
    /// <summary>
    /// Applies assignMoneyFunc down a column with stride 10: the name "3" covers cells 3, 13, 23
    /// and so on to the end of allTarget.
    /// </summary>
    public void verticalRows()
    {

        for (int i = int.Parse(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name); i < allTarget.Length; i += 10)
        {
            allTarget[i].assignMoneyFunc();
        }

    }



    /// <summary>
    /// Applies assignMoneyFunc to every cell.
    /// </summary>
    public void allRowsthree()
    {
        for (int i = 0; i < allTarget.Length; i++)
        {
            allTarget[i].assignMoneyFunc();
        }

    }
    /// <summary>
    /// Full reset: empties all groups, multBets, the grid, the rows, betMoney and the set selection
    /// under toggleYes, and redraws the totals. It then marks the default series and set from the
    /// current page names. In every scene it also clears the advance-bet selection and both
    /// all-toggles.
    /// </summary>
    public void clearFunc()
    {
        // Every group is emptied, whether or not its toggle is on.
        for (int i = 0; i < betvalue.Length; i++)
        {
            betvalue[i].Clear();
        }
        // toggleYes is up while the set toggles are switched off below.
        toggleYes = true;
        for (int i = 0; i < multBets.Length; i++)
        {
            multBets[i].money = 0;
            multBets[i].tmpIn.text = "";
        }

        for (int i = 0; i < allTarget.Length; i++)
        {
            allTarget[i].Money = 0;
            allTarget[i].middleMoney = 0;
            allTarget[i].thisVal = 0;
            allTarget[i].inputField.text = "";
        }

        // Row totals and their labels go to zero and blank.
        for (int i = 0; i < rowInts.Length; i++)
        {
            rowInts[i] = 0;
            rowTexts[i].text = "";
            if (sceneNum == 1)
            {
                rowRangeTwo[i].text = "";
            }

        }

        betMoney = 0;

        // Every set is deselected and its swatch whitened.
        for (int i = 0; i < sets.Length; i++)
        {
            sets[i].isOn = false;
            setsBool[i] = false;
            colorSets[i].color = Color.white;
        }
        
        
        
        // Lowered before the defaults are marked below.
        toggleYes = false;
        mainmoneyText.text = mainMoney.ToString();
        betText.text = betMoney.ToString();
        // betDoubleText uses 10 in scene 3 and multiplier elsewhere.
        betDoubleText.text = (betMoney * (sceneNum == 3 ? 10 : multiplier)).ToString();
        if (sceneNum == 1)
        {
            // Scene 1 reads the series from the first character of cell 0's name and the set from
            // the second character of cell 1's name, so both must be digits; that set's swatch
            // gets the transparent colour.
            seriesBool[int.Parse(allTarget[0].nameInt[0].ToString())] = true;
            setsBool[int.Parse(allTarget[1].nameInt[1].ToString())] = true;
            colorSets[int.Parse(allTarget[1].nameInt[1].ToString())].color = alphaCol;
            // betDoubleText is written twice here; the multiplier version is the one that shows.
            betDoubleText.text = (betMoney * 10).ToString();
            betDoubleText.text = (betMoney * multiplier).ToString();
        }
        else
        {
            seriesBool[0] = true;
            if (sceneNum == 3)
            {
                // Scene 3 marks the page's set only in box or standard mode; other scenes always
                // mark it.
                if(!BoxButton.interactable || !stanButton.interactable)
                {
                    setsBool[alphaNames.IndexOf(allTarget[1].nameInt[0].ToString())] = true;
                }
            }
            else
            {
                Debug.Log(alphaNames.IndexOf(allTarget[1].nameInt[0].ToString()));
                setsBool[alphaNames.IndexOf(allTarget[1].nameInt[0].ToString())] = true;
            }
        }

        // Scene 2 also resets the family and half toggles and the advance-bet output text.
        if (sceneNum == 2)
        {
            if (familyTogg.isOn)
            {
                familyTogg.isOn = false;
            }
            half.isOn = false;
            secondHalf.isOn = false;
            apimain.advancebet.outSelectNums.text = "";
        }

        // Clears the advance-bet selection, so later totals are no longer scaled by selected draw
        // times.
        apimain.advancebet.clearAll();
        apimain.advancebet.selectNums.text = "";
        allSeries.isOn = false;
        allSets.isOn = false;
        Debug.Log("ran");
    }
    /// <summary>
    /// Each coin method sets chips and lights only its own highlight: 1, 5, 10, 50, 100 and 500 use
    /// indexes 0 to 5, and thousandCoins uses 6.
    /// </summary>
    public void thousandCoins()
    {
        chips = 1000;
        for(int j = 0; j < chipHighlights.Length; j++)
		{
            chipHighlights[j].gameObject.SetActive(false);

        }
        chipHighlights[6].gameObject.SetActive(true);
    }
    public void fiveHundredCoins()
    {
        chips = 500;
        for (int j = 0; j < chipHighlights.Length; j++)
        {
            chipHighlights[j].gameObject.SetActive(false);

        }
        chipHighlights[5].gameObject.SetActive(true);
    }
    public void tenCoins()
    {
        chips = 10;
        for (int j = 0; j < chipHighlights.Length; j++)
        {
            chipHighlights[j].gameObject.SetActive(false);

        }
        chipHighlights[2].gameObject.SetActive(true);
    }
    public void oneCoins()
    {
        chips = 1;
        for (int j = 0; j < chipHighlights.Length; j++)
        {
            chipHighlights[j].gameObject.SetActive(false);

        }
        chipHighlights[0].gameObject.SetActive(true);
    }
    /// <summary>
    /// 5000 chips; lights highlight 6, the same index thousandCoins uses.
    /// </summary>
    public void fiveThousandCoins()
    {
        chips = 5000;
        for (int j = 0; j < chipHighlights.Length; j++)
        {
            chipHighlights[j].gameObject.SetActive(false);

        }
        chipHighlights[6].gameObject.SetActive(true);
    }
    public void fiveCoins()
    {
        chips = 5;
        for (int j = 0; j < chipHighlights.Length; j++)
        {
            chipHighlights[j].gameObject.SetActive(false);

        }
        chipHighlights[1].gameObject.SetActive(true);
    }
    public void fifityCoins()
    {
        chips = 50;
        for (int j = 0; j < chipHighlights.Length; j++)
        {
            chipHighlights[j].gameObject.SetActive(false);

        }
        chipHighlights[3].gameObject.SetActive(true);
    }
    public void hundredCoins()
    {
        chips = 100;
        for (int j = 0; j < chipHighlights.Length; j++)
        {
            chipHighlights[j].gameObject.SetActive(false);

        }
        chipHighlights[4].gameObject.SetActive(true);
    }


    /// <summary>
    /// Opens the advance-bet panel; F5 does the same.
    /// </summary>
    public void advancedBetFunc()
    {
        advanceObj.SetActive(true);
    }

    /// <summary>
    /// Blanks the grid cells only; stakes already stored in betvalue, rowInts and betMoney stay as
    /// they are.
    /// </summary>
    public void cancelBetRight()
    {
        for (int i = 0; i < allTarget.Length; i++)
        {
            allTarget[i].inputField.text = "";
            allTarget[i].Money = 0;
            allTarget[i].thisVal = 0;
            allTarget[i].middleMoney = 0;
        }
    }

    /// <summary>
    /// Same as cancelBetRight, and also deletes each cell's PlayerPrefs key "allTarget" + index,
    /// such as "allTarget0".
    /// </summary>
    public void cancelbetClear()
    {
        for (int i = 0; i < allTarget.Length; i++)
        {
            allTarget[i].inputField.text = "";
            allTarget[i].Money = 0;
            allTarget[i].thisVal = 0;
            allTarget[i].middleMoney = 0;
            PlayerPrefs.DeleteKey("allTarget" + i.ToString());
        }
    }

}
