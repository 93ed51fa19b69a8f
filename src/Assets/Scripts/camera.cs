/*
 * Moves the race camera between a top, a side and an opposite-side view, and can aim it at the
 * winning horse or at the centre of all horses. T toggles top, O toggles the opposite side and L
 * toggles aiming; all keys are ignored once racemain.endRace is set. The chosen view is eased
 * toward every frame.
 */
using UnityEngine;

public class camera : MonoBehaviour
{
    public Camera cam;
    public raceMain racemain;
    public Transform topPos,sidePos,centreLookat,otherSidePos;
    public float speed;
    public bool top,lockat,otherSide;
    Bounds bounds;
    private void Update() {
        if(!racemain.endRace){
        if(Input.GetKeyDown(KeyCode.T)){
            top =  !top;
        }
         if(Input.GetKeyDown(KeyCode.L)){
           lookatSelectedPlayer();
        }
        if(Input.GetKeyDown(KeyCode.O)){
          otherSide =  !otherSide;
        }
    }
        // Top takes priority: with both otherSide and top set, topPosition runs.
        if(otherSide){
        if(top){
        topPosition();
        }
        else if(!top){
          otherSidePosition();
        }
    }
       else if(top){
        topPosition();
        }
        else if(!top){
          sidePosFunc();
        }
    }
    public void lookatSelectedPlayer(){
      lockat = !lockat;
     if(lockat){
        // Aims at the horse at index racemain.winner in racemain.horsespeed.
        cam.transform.LookAt(racemain.horsespeed[racemain.winner].transform.position);
      }else{
     // Starts a zero-size box at horse 0 and grows it to hold every horse, so the camera faces the
     // middle of the field.
     bounds = new Bounds(racemain.horsespeed[0].transform.position,Vector3.zero);
     
       for(int j=0;j<racemain.horsespeed.Length;j++){
        bounds.Encapsulate(racemain.horsespeed[j].transform.position);
       }
        cam.transform.LookAt(bounds.center);
      }
    }
    void topPosition(){
        // Each frame closes a fraction of the gap of speed*deltaTime. For example, speed 2 at 60
        // fps moves about 3% per frame, so the camera eases in rather than snapping.
        cam.transform.position= Vector3.Lerp(cam.transform.position,topPos.transform.position,speed*Time.deltaTime);
        cam.transform.rotation = Quaternion.Lerp(cam.transform.rotation,topPos.transform.rotation,speed*Time.deltaTime);
    }
     void sidePosFunc(){
        cam.transform.position= Vector3.Lerp(cam.transform.position,sidePos.transform.position,speed*Time.deltaTime);
        cam.transform.rotation = Quaternion.Lerp(cam.transform.rotation,sidePos.transform.rotation,speed*Time.deltaTime);
     }
     void otherSidePosition(){
        cam.transform.position= Vector3.Lerp(cam.transform.position,otherSidePos.transform.position,speed*Time.deltaTime);
        cam.transform.rotation = Quaternion.Lerp(cam.transform.rotation,otherSidePos.transform.rotation,speed*Time.deltaTime);
     }
}
