/*
 * Serializable shapes for `JsonUtility` parsing of server replies. `JsonUtility` maps by field
 * name, so each field must match its JSON key exactly. Every reply wraps rows in an array, and the
 * shown code mostly reads only the first row.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public partial class mainLogicATwo2 : MonoBehaviour
{
    //classes down here
    [Serializable]
    public class balanceclass
    {
        public float BALANCE_POINTS;
    }

    [Serializable]
    public class balanceclassArray
    {
        /// <summary>
        /// Only element 0 is read, by `balanceAPI`.
        /// </summary>
        public balanceclass[] api_result;
    }

    [Serializable]
    public class lastfive
    {
        public string ID;
        public string last12records;
        /// <summary>
        /// Parsed with `int.Parse` into `resultNum`, so it must be a plain integer.
        /// </summary>
        public string RESULT;

        public string drawtime;
        public string drawtime1;

        /// <summary>
        /// Rounded with `Mathf.Round` into `remMoney`; a value above zero marks the round as won.
        /// </summary>
        public float winner;

        /// <summary>
        /// Both this and `CURRENTDRAWTIME` go through `DateTime.Parse`, and their difference
        /// becomes the countdown.
        /// </summary>
        public string ServerTime;

        public int ticketcount;

        public string DrawID;

        public string CURRENTDRAWID;
        public string CURRENTDRAWTIME;

    }


    [Serializable]
    public class lastfiveObj
    {
        public lastfive[] api_result;
    }

    [Serializable]
    public class ticketNum
    {
        /// <summary>
        /// Its length also becomes `ticketNumLength` for `scanAuto`.
        /// </summary>
        public string Ticket_Number;
    }


    [Serializable]
    public class ticketNumarray
    {
        public ticketNum[] SaveTicket_Generatenew2_result;
    }

    [Serializable]
    public class resultInfo
    {
        public float Balance;
        /// <summary>
        /// Compared against the exact string "False"; any other value means the ticket was saved.
        /// </summary>
        public string Status;
    }


    [Serializable]
    public class resultsInfo
    {
        public resultInfo[] api_result;
    }


    [Serializable]
    public class takeButtonclass
    {
        public bool Result;
        public string PlayerID;
        public float WINAMOUNT;
    }

    [Serializable]
    public class takeallTargetObj
    {
        public takeButtonclass[] gettakepoints_Result;
    }

    [Serializable]
    public class cancelBetclass
    {
        public string Message;
        /// <summary>
        /// Replaces the local balance after a ticket is deleted.
        /// </summary>
        public float Balance;
    }


    [Serializable]
    public class cancelbetarray
    {
        public cancelBetclass[] api_result;
    }

    [Serializable]
    public class claimPoints
    {
        public string Status;
        /// <summary>
        /// Replaces the local balance after a claim.
        /// </summary>
        public float BALANCE_POINTS;
    }

    [Serializable]
    public class claimpointsArray
    {
        public claimPoints[] Get_ClaimDetails_Result;
    }
}
