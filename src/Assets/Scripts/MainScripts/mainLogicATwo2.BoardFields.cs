/*
 * Inspector-assigned UI references and shared numeric state for the board; the other parts of the
 * class read and write these directly.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public partial class mainLogicATwo2 : MonoBehaviour
{
    /// <summary>
    /// This is the divisor for the countdown fill in `Update`. For example, a timer of 90 gives a
    /// fill of 90/180 = 0.5.
    /// </summary>
    float maxTimer = 180;

    public float chipMoney;
    public float refundTarget;
    public float coinCancelTarget;
    /// <summary>
    /// This is the stake placed this round but not yet on a saved ticket. `cancelBetOpti` adds it
    /// back to the balance.
    /// </summary>
    public float betMoneyTarget;

    public TextMeshProUGUI timetext;
    public TextMeshProUGUI instructions;
    public TextMeshProUGUI result;
    public TextMeshProUGUI mainMoneyText;
    public TextMeshProUGUI betText;
    public TextMeshProUGUI lastTransaction;
    public TextMeshProUGUI nextDrawText;

    public Button previousbetButton;
    public Button exitButton;
    public Button deleteButton;
    public Button resultButton;
    public Button saveBet;

    public GameObject touchDisable;
    public GameObject disableAll;
    public GameObject takeGlow;
    public GameObject disableGlowObj;
    public GameObject marble;
    public GameObject reprintObj;

    public blinkAtwo2[] glowImage;
    public buttonHoldATwo2[] all;
    public GameObject[] highlights;

    public Image resultImage;

    /// <summary>
    /// Index into `all` of the cell last changed, which `cancelSpecificBet` undoes.
    /// </summary>
    public int lastButtonPress;
    public int highNum;
    public int timeCount;
    public int resultNum;
    /// <summary>
    /// A minute-of-hour value, compared in `wheelFix` to stop results being requested twice in a
    /// round.
    /// </summary>
    public int localRoundCount;
}
