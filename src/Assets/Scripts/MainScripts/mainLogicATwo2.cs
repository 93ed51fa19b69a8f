/*
 * Drives the scene lifecycle and bulk betting. `Start` records the device id, caps the frame rate,
 * raises the first-frame, timer and round flags, selects the 5 chip, sets the server base and
 * fetches balance and draw info. On pause, any unsubmitted stake is refunded and input is blocked.
 * On resume the data is refetched, and the scene may return to menu scene 1. Other methods stake
 * every odd or even cell, double every cell, reprint and load scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System.Diagnostics;

public partial class mainLogicATwo2 : MonoBehaviour
{
    public print2 Print;
    public TMP_InputField ticketNumfield;
    public AudioSource tickSound;
    public AudioSource wheelRotateSound;
    public Animator takeMoneyAnim;
    /// <summary>
    /// Seconds left until the draw. `lastfiveAPI` sets it from server times, and `Update` counts it
    /// down.
    /// </summary>
    public double timer;
    public GameObject horseScene;
    public GameObject UiScene;
    public bool rotate;
    public bool resetOpti;
    public float speed;
    public GameObject[] numPos;
    public Image fillImage;
    float rotateSpeed;
    public float betDouble;
    bool timeBool;
    public string ticketNumprint;
    public string drawtimetext;
    public string drawidText;
    public float endRotate = 3;

    Color colorthree = new Color(255, 255, 255, 0);
    public void loadOtherGame()
    {
        // Loads the scene whose name equals the name of the clicked UI object.
        SceneManager.LoadScene(EventSystem.current.currentSelectedGameObject.name);
    }

    public void oddButtons()
    {
        // Every cell in the group gets one chip, so the balance must cover the chip value times
        // the group size. For example, a chip of 10 on 5 cells needs 50.
        if (kickStart.mainMoney >= chipMoney * odd.Length)
        {
            for (int i = 0; i < odd.Length; i++)
            {
                odd[i].externalCoinInstantiate();
                odd[i].assignMoneyFunc();
            }
        }
    }

    public void Reprint()
    {
        reprintObj.SetActive(true);
        Print.reprint();
    }

    public void evenButtons()
    {
        if (kickStart.mainMoney >= chipMoney * even.Length)
        {
            for (int i = 0; i < even.Length; i++)
            {
                even[i].externalCoinInstantiate();
                even[i].assignMoneyFunc();
            }
        }
    }

    public void reportScene()
    {
        SceneManager.LoadScene("report");
    }

    public void doubleAmount()
    {
        // Doubling adds the current stake again, so the balance must cover the current total. For
        // example, 40 staked against a balance of 30 does nothing.
        float complete = default;

        for (int i = 0; i < all.Length; i++)
        {
            complete += all[i].Money;
        }

        if (kickStart.mainMoney >= complete)
        {
            for (int i = 0; i < all.Length; i++)
            {
                all[i].externalCoinInstantiate();
                all[i].assignMoneyFuncDouble();
            }
        }
    }

    public void Start()
    {
        imeii = SystemInfo.deviceUniqueIdentifier;
        Application.targetFrameRate = 60;

        firstFrame = true;
        timeBool = true;
        nextRound = true;

        // The scene must contain an object named "allVal" that has an `allval` component.
        allVal = GameObject.Find("allVal").GetComponent<allval>();
        fiveCoins();

        // Sets the base address that every request adds its endpoint to. `OnApplicationPause` sets
        // the same value again.
        loginID.serverUrl = "http://api.drawserver.example/Home/";

        StartCoroutine(balanceAPI());
        StartCoroutine(lastfiveAPI());
    }

    public void externalEXE()
    {
        // Starts a separate executable at a fixed absolute path; `Process.Start` throws if that
        // file is missing.
        Process theProcess = new Process();

        theProcess.StartInfo.FileName = "E:/EA Sports Cricket 2007/Game/Cricket07.exe";
        theProcess.Start();
    }

    public void OnApplicationPause(bool pause)
    {
        loginID.serverUrl = "http://api.drawserver.example/Home/";

        // On resume the data is refetched. If the race scene is showing with under 150 seconds
        // left, scene 1 is loaded.
        if (pause == false)
        {
            StartCoroutine(lastfiveAPI());
            StartCoroutine(balanceAPI());
            if (horseScene.activeInHierarchy == true && timer < 150)
            {
                SceneManager.LoadScene(sceneBuildIndex: 1);
            }
        }
        else
        {
            UnityEngine.Debug.Log(submitBet);
            EventSystem.current.SetSelectedGameObject(null);
            // Going to the background refunds the unsubmitted stake and shows `disableAll`, which
            // `lastfiveAPI` hides again once fresh data arrives.
            cancelBetOpti();
            disableAll.SetActive(true);
        }
    }
}
