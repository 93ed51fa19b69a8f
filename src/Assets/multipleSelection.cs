/*
 * Passes each holld button the change from money to the field's number, along with whether the
 * field is focused, then stores that number: with money 10 and text "25", it passes 15. Text that
 * does not parse passes -money and resets money to 0.
 */
using UnityEngine;
using TMPro;
public class multipleSelection : MonoBehaviour
{
    public int money ;
    public  TMP_InputField tmpIn;
    public buttonHoldATwo3 [] holld;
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
}
