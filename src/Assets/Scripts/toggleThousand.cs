/*
 * Handles value changes of one series or set toggle in thousandmainLogic, using this GameObject's
 * name, parsed as an integer, as the index into its bool arrays. Both handlers do nothing while
 * toggleYes is true. Switching on marks the index and calls the matching changes method. Switching
 * off clears the index and passes the name to the matching per-index clear method.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class toggleThousand : MonoBehaviour
{   
    public Toggle toggle;
    public thousandmainLogic thousandml;
    public void toggleEnabled()
    {
        if(!thousandml.toggleYes){

        if(toggle.isOn==true)
        {   for(int i=0; i<thousandml.seriesBool.Length;i++)
            {
              if(thousandml.series[i].isOn==false && thousandml.seriesBool[i]==false)
                {
                     thousandml.seriesBool[i] = false;
                }  
            }
            // int.Parse throws if the object's name is not an integer, and the value must be a
            // valid index into seriesBool.
            thousandml.seriesBool[int.Parse(gameObject.name)] = true;
           
            thousandml.seriesChanges();
        }
         else
         {  
           
            thousandml.seriesBool[int.Parse(gameObject.name)] = false;
            thousandml.seriesIndiClear(gameObject.name);
       
          }
        }
    }
  public void toggleEnabledTwo()
    {
        if(!thousandml.toggleYes){
        if(toggle.isOn==true)
        {   for(int i=0; i<thousandml.setsBool.Length;i++)
            {
              // Resets the flag of every set whose toggle is off before this set's index is marked
              // true.
              if(thousandml.sets[i].isOn==false)
                {
                     thousandml.setsBool[i] = false;
                }  
            }
            thousandml.setsBool[int.Parse(gameObject.name)] = true;
           
            thousandml.setsChanges();
        }
         else
         {  
           
            thousandml.setsBool[int.Parse(gameObject.name)] = false;
            thousandml.setsIndiClear(gameObject.name);
          Debug.Log("fascfsdfsf");
          }
        }
    }
}
