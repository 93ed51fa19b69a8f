/*
 * While the race runs, moves this object along local x at the fastest horse's speed plus
 * speedboost. After endRace it snaps to 3 units past horse 0 in x.
 */
using UnityEngine;

public class cameraHelp : MonoBehaviour
{
    public bool startRace,endRace;
    public float speed;
    public raceMain racemain;
     public float speedboost;
    void Update()
    {
        if(startRace){
        if(!endRace){
        float lead=0;
        for(int i=0;i<racemain.horsespeed.Length;i++){
          if(racemain.horsespeed[i].speed>lead) lead= racemain.horsespeed[i].speed;
        }
            speed=lead+speedboost;
            transform.Translate(speed*Time.deltaTime,0,0);
        }else{
        Vector3 endValue = new Vector3(racemain.horsespeed[0].transform.position.x+3f,transform.position.y,transform.position.z);
        transform.position= endValue; 
        }}
    }
    public void disableCineCam(){
        racemain.cineCameraFunc();
    }
}
