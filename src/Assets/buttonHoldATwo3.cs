/*
 * Places chip bets on one cell by press and release. While the pointer is held and the object is
 * selected, OnUpdateSelected spawns one coin animation and copies coinCancelTarget into
 * refundTarget every 0.2 s. Release adds the current chipMoney through assignMoneyFunc, while
 * assignMoneyFuncOut applies any signed amount. Both paths move points from kickStart.mainMoney
 * into this cell's Money and the totals on mainLogicATwo3, and they show the stake in inputField.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;
public class buttonHoldATwo3 : MonoBehaviour,IUpdateSelectedHandler,IPointerDownHandler,IPointerUpHandler
{
   private bool isPressed;
   public float Money;
   public float middleMoney;
   public float thisVal;
   public float previousMoney;
   public mainLogicATwo3 Atwo;
   public TMP_InputField inputField;
   private float holdTime;
   public int lastButtonPress;
   public GameObject coinAnim;
   private GameObject newAnim;
   /// <summary>
   /// Allows one coin animation per press. It is cleared when an animation spawns and set again on
   /// a release that can place a bet.
   /// </summary>
   private bool animOver;
   void Start(){
    animOver=true;
   }
     public void OnUpdateSelected(BaseEventData data)
     {
        if (isPressed){
        // The animation only plays when the stake after this chip would stay at or under 1000.
        if(kickStart.mainMoney>0 && !Atwo.touchDisable.activeInHierarchy && (middleMoney+Atwo.chipMoney <=1000.00f)  && animOver){
         newAnim= Instantiate(coinAnim,Atwo.passer.position,Atwo.passer.rotation);
         newAnim.transform.parent = transform;
         newAnim.transform.localScale= new Vector3(0.5f,0.5f,0.5f);
         newAnim.GetComponent<destroyCoins>().finalPos=transform.position;
         animOver=false;
        }

         holdTime+=Time.deltaTime;
       // holdTime is reset each time it passes 0.2 s, so the refund target is refreshed about five
       // times a second during a hold.
       if(holdTime >0.2)
          {
             if(kickStart.mainMoney>0 && !Atwo.touchDisable.activeInHierarchy){
             Debug.Log(kickStart.coinCancel);
             refundOpti();
              }
         holdTime=0;
       }
     }
     }
     public void OnPointerDown(PointerEventData data) {

         isPressed = true;

     }

     public void OnPointerUp(PointerEventData data){

        isPressed = false;
        // Release places the bet only when the balance is positive and input isn't blocked.
        // coinCancel and holdTime are reset either way.
        if(kickStart.mainMoney>0 && !Atwo.touchDisable.activeInHierarchy){
           animOver=true;
       assignMoneyFunc();
         Atwo.refundTarget=  Atwo.coinCancelTarget;
         }
      kickStart.coinCancel=0;
       holdTime = 0;

     }
      public void refundOpti(){
       Atwo.refundTarget= Atwo.coinCancelTarget;
     }

     public void assignMoneyFunc()
    {
     kickStart.refund=0;
       // middleMoney is raised first and rolled back to thisVal when it would pass 5000, so that
       // chip is refused without touching the balance. For example, a stake of 4900 plus a chip of
       // 200 gives 5100, which is reset to 4900.
       if(kickStart.mainMoney>=Atwo.chipMoney && Atwo.chipMoney!=0){
      middleMoney+=  Atwo.chipMoney ;
      if(middleMoney>5000.00f){
       middleMoney= thisVal;
        return ;
       }
          Money+= Atwo.chipMoney;
           Atwo.lastButtonPress=lastButtonPress;
          kickStart.mainMoney-= Atwo.chipMoney ;
          Atwo.mainMoneyText.text= kickStart.mainMoney.ToString("f0");
           Atwo.betMoneyTarget+= Atwo.chipMoney;
         Atwo.betDouble+= Atwo.chipMoney;
          Atwo.betText.text=Atwo.betDouble.ToString();
         Atwo.coinCancelTarget+= Atwo.chipMoney;
          thisVal+= Atwo.chipMoney;
          inputField.text  =  thisVal.ToString();
          Atwo.moveMade = true;
          Atwo.colorButton = false;
       }
    }

     public void assignMoneyFuncOut(int amount, bool focused)
    {
       // Takes a negative amount as a withdrawal as long as the stake stays within 0..5000. For
       // example, Money 30 and amount -30 empties the cell and clears the field. Unlike
       // assignMoneyFunc, it leaves coinCancelTarget, lastButtonPress and moveMade unchanged.
       if(kickStart.mainMoney>=amount && !Atwo.touchDisable.activeInHierarchy && Money+amount>=0 && Money+amount<=5000.00f){
          Money+= amount;
          thisVal= Money;
          middleMoney= Money;
          kickStart.mainMoney-= amount;
          Atwo.mainMoneyText.text= kickStart.mainMoney.ToString("f0");
           Atwo.betMoneyTarget+= amount;
         Atwo.betDouble+= amount;
          Atwo.betText.text=Atwo.betDouble.ToString();
          inputField.text  =  thisVal==0 ? "" : thisVal.ToString();
       }
    }


}
