/*
 * Acts as one betting spot. While it is pressed, a coin animation spawns. On release, if the
 * player has money and the touch blocker is off, one chip of Atwo.chipMoney moves from
 * kickStart.mainMoney into this spot and into the bet totals on the shared mainLogicATwo2. Holding
 * copies Atwo.coinCancelTarget into Atwo.refundTarget every 0.2 seconds, but the money itself is
 * assigned only on release. middleMoney is the running stake, capped at 5000, while Money and
 * thisVal hold the amount the spot shows.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using UnityEngine.Networking;
public class buttonHoldATwo2 : MonoBehaviour,IUpdateSelectedHandler,IPointerDownHandler,IPointerUpHandler
{
   private bool isPressed;
   public float Money;
   public float middleMoney;
   public float thisVal;
   public float previousMoney;
   public mainLogicATwo2 Atwo;
   public string names;
   public TextMeshProUGUI moneyText;
   public Image image;
   private float holdTime;
   public int lastButtonPress;
   public GameObject coinAnim;
   public GameObject passer;
   private GameObject newAnim;
   /// <summary>
   /// Limits the pointer path to one coin per press; Start and OnPointerUp set it back to true.
   /// </summary>
   private bool animOver;
   private bool updateAnim;
   public float speed;
   void Start(){
    animOver=true;
   }
     public void OnUpdateSelected(BaseEventData data)
     {
        if (isPressed){
        // A coin spawns only when the balance is positive, the touch blocker is inactive and the
        // stake plus one chip stays at or below 1000.
        if(kickStart.mainMoney>0 && !Atwo.touchDisable.activeInHierarchy && (middleMoney+Atwo.chipMoney <=1000.00f)  && animOver){
         newAnim= Instantiate(coinAnim,passer.transform.position,passer.transform.rotation);
         newAnim.transform.parent = transform;
         newAnim.transform.localScale= new Vector3(0.5f,0.5f,0.5f);
         newAnim.GetComponent<destroyCoins>().finalPos=transform.position;
         animOver=false;
        }    
       
         holdTime+=Time.deltaTime;
       // holdTime grows only while the EventSystem keeps calling OnUpdateSelected on this selected
       // object. After each 0.2 s it is zeroed, so refundOpti repeats during a long hold.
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
     
      public void externalCoinInstantiate(){
         // Uses the 5000 cap and also needs Money on this spot to be nonzero. Unlike the pointer
         // path, each 0.2 s tick here also assigns a chip.
         if(kickStart.mainMoney>0 && !Atwo.touchDisable.activeInHierarchy && (middleMoney+Atwo.chipMoney <=5000.00f) && Money !=0f){
         newAnim= Instantiate(coinAnim,passer.transform.position,passer.transform.rotation);
         newAnim.transform.parent = transform;
         newAnim.transform.localScale= new Vector3(0.5f,0.5f,0.5f);
         newAnim.GetComponent<destroyCoins>().finalPos=transform.position;
        }    
       
         holdTime+=Time.deltaTime;
       if(holdTime >0.2)
          {
             if(kickStart.mainMoney>0 && !Atwo.touchDisable.activeInHierarchy){
             Debug.Log(kickStart.coinCancel);
             assignMoneyFunc();
              refundOpti();
              }
         holdTime=0;
       }
     }
     public void OnPointerUp(PointerEventData data){
      
        isPressed = false;
        // Release commits one chip. refundTarget is then copied from coinCancelTarget, which
        // assignMoneyFunc has just raised.
        if(kickStart.mainMoney>0 && !Atwo.touchDisable.activeInHierarchy){
           animOver=true;
       assignMoneyFunc();
         Atwo.refundTarget=  Atwo.coinCancelTarget;
         }
      // The static cancel counter and the hold timer are cleared on every release, even a blocked
      // one.
      kickStart.coinCancel=0;
       holdTime = 0;
      
     }
      public void refundOpti(){
       Atwo.refundTarget= Atwo.coinCancelTarget;
     }
    
     public void assignMoneyFunc()
    {
      
      Debug.Log("????????");
     kickStart.refund=0;
       // Needs a balance of at least one chip and a nonzero chip value. Example: chip 10 with
       // middleMoney 4995 gives 5005, which is over the cap, so middleMoney is set back to thisVal
       // and nothing else changes.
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
           Debug.Log(kickStart.coinCancel);
          moneyText.text  =  thisVal.ToString();
          Atwo.moveMade = true;
       }
    }
    public void assignMoneyFuncDouble()
    {
     kickStart.refund=0;
     holdTime =0;
       if(kickStart.mainMoney>=Atwo.chipMoney  && Atwo.chipMoney!=0){
      // Doubling adds the current Money to the stake. Example with Money 20: middleMoney and
      // betDouble rise by 20 and the balance falls by thisVal. Money and thisVal then become 40,
      // and coinCancelTarget rises by 40.
      middleMoney+=  Money ;
      if(middleMoney>5000.00f){
       middleMoney= thisVal;
        return ;
       }
            Atwo.lastButtonPress=lastButtonPress;
          Atwo.betDouble+= Money;
          Atwo.betText.text=Atwo.betDouble.ToString();
           Atwo.betMoneyTarget+= thisVal;
          kickStart.mainMoney-= thisVal;
         Money=  Money *2;
          thisVal=  Money;
         Atwo.coinCancelTarget+= thisVal;
         
          Atwo.mainMoneyText.text= kickStart.mainMoney.ToString("f0");
               Debug.Log(kickStart.coinCancel);
          moneyText.text  =  thisVal.ToString();
          Atwo.moveMade = true;
       
       }
    }


}
