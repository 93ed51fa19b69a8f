/*
 * Refills a day dropdown to fit the chosen month, for two separate date pickers. Month index 1
 * gets days 1–29, months listed in dayContain get 1–31, and all others get 1–30. Each refill sets
 * the visible label to 1. dayAdjust serves the first picker and dayAdjustwo the second. Start
 * handles only the 31-day case for the first picker.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
public class reports : MonoBehaviour
{
  public List<int> dayContain  = new List<int>();
  public TMP_Dropdown month,day,year,monthTwo,dayTwo,yearTwo;
  public TextMeshProUGUI label,label2;
  public void Start(){
  if(dayContain.Contains(month.value)){
      day.ClearOptions();
      for(int i=1;i<32;i++){
       day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
      }
      label.text= "1";
  }
  }
  public void dayAdjust(){
   if(month.value==1){
     day.ClearOptions();
      // a<30 gives 29 entries, 1 through 29.
      for(int a=1;a<30;a++){
       day.options.Add(new TMP_Dropdown.OptionData(a.ToString()));
      }
      label.text= "1";
    }else if(dayContain.Contains(month.value)){
      day.ClearOptions();
      for(int i=1;i<32;i++){
       day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
      }
      label.text= "1";
  }else{
  day.ClearOptions();
      // j<31 gives 30 entries for months that are not index 1 and not in dayContain.
      for(int j=1;j<31;j++){
      day.options.Add(new TMP_Dropdown.OptionData(j.ToString()));
      }
      label.text= "1";
  }
  }
  public void dayAdjustwo(){
   if(monthTwo.value==1){
     dayTwo.ClearOptions();
      for(int a=1;a<30;a++){
       dayTwo.options.Add(new TMP_Dropdown.OptionData(a.ToString()));
      }
      label2.text= "1";
    }else if(dayContain.Contains(monthTwo.value)){
      dayTwo.ClearOptions();
      for(int i=1;i<32;i++){
       dayTwo.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
      }
      label2.text= "1";
  }else{
  dayTwo.ClearOptions();
      for(int j=1;j<31;j++){
      dayTwo.options.Add(new TMP_Dropdown.OptionData(j.ToString()));
      }
      label2.text= "1";
  }
}
}
