/*
 * Reads a whole number from the input and sends each holld button the change from the stored
 * money, so money ends equal to the typed value. Example: with money 30, typing 50 sends +20 and
 * typing 10 sends −20. Empty or non-numeric text sends −money and resets money to 0. isSelect
 * passes on whether the field had focus.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
public class multHoldatwo : MonoBehaviour
{   
    public int money ;
    public mainLogicATwo thousandml;
    public  TMP_InputField tmpIn;
    public buttonHolldInputField [] holld;
    public int Name;
    public int nameBoard;
    public keyboardCard ky;
    public void horiZontalRows() {
     bool isSelect=false;

     if(tmpIn.isFocused){
      isSelect=true;
     }
   
  int temp;
  if(int.TryParse(tmpIn.text,out temp)){
   if(money>temp){
     temp=-(money-temp);

    }else{
    temp-=money;
    }
  money+=temp;
      for(int n =0;n<holld.Length;n++){
   holld[n].assignMoneyFuncOut(temp,isSelect);
   
  }
   
  }else{

     temp=-money;
      for(int n =0;n<holld.Length;n++){
      holld[n].assignMoneyFuncOut(temp,isSelect);
      
   
  }
    
     money=0;
  }
}

     public void selectInputfieldHorizontal() {
    ky.field=nameBoard;
    ky.calKun=nameBoard;
    tmpIn.image.color=Color.yellow;
  }
      public void selectInputfieldHorizontaDeselect() {

    tmpIn.image.color=Color.white;
  }
}
