/*
 * Holds Inspector-assigned text labels, a claim button and a game name string for one entry; its
 * three public handler methods have empty bodies.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class claimData : MonoBehaviour
{
    public TextMeshProUGUI Ticket, status, qty, points, drawpoints, DrawDate, amount, drawtime,ID,gamename;
    public Button claimButton;
    public string gameName;

    
  public void claimPoints()
    {

      
    }
      public void winClaim()
    {
     
    }
    public void ticketShow(){
      
    }
}
