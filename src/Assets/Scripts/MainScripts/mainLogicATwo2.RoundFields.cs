/*
 * More shared state for the round: its flags, draw identifiers, result sprites, cell groups and
 * references used across the class.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Networking;
using System;
using UnityEngine.SceneManagement;

public partial class mainLogicATwo2 : MonoBehaviour
{
    public bool moveMade;
    public bool nextRound;
    public bool firstFrame;
    public bool perfectRound;
    public bool submitBet;
    /// <summary>
    /// `oneFunc` sets this flag when the lock-down runs, and winning, collecting or an accepted
    /// save clears it.
    /// </summary>
    public bool oneTime;
    /// <summary>
    /// The rounded win amount from `lastfiveAPI`; it is sent as the amount when collecting.
    /// </summary>
    public float remMoney;
    public float afterRotate;
    public DateTime datevalue2;
    public allval allVal;
    public GameObject[] chipHighlights;
    public float[] rotateHelp;
    public Sprite[] resultIm;
    public string[] splitArray;
    public infoAB2 abinfo;
    /// <summary>
    /// The last randomly lit highlight, switched off on the next animation step.
    /// </summary>
    private int randTwo;
    public string datetime3;
    public string currentdrawid;
    public string imeii;

    bool corouOver;

    public string[] timetexts;

    public Image[] buttonHighlights;

    public GameObject num;

    /// <summary>
    /// Subsets of the cells that `oddButtons` and `evenButtons` stake together.
    /// </summary>
    public buttonHoldATwo2[] odd;
    public buttonHoldATwo2[] even;

    public Transform coinParent;

    public DateTime dateValue5;

    public raceMain racemain;
    public GameObject raceUnderWay;

    int ticketNumLength;
}
