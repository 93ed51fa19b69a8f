/*
 * Drives one horse. While startRace is set, it moves along local x at its speed, scales the
 * animator to that speed and checks how close it is to the finish line. Triggers tagged midRace
 * reroll the speed, and later ones favour racemain.winner and adjust other horses. The Finish
 * trigger stops the camera, shows results and reloads the scene after three seconds, and the
 * MainCamera trigger switches to the cinematic camera. Each frame the horse's number label is
 * moved to the racemain.textNums slot that matches its index in racemain.horsespeed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class horseSpeed : MonoBehaviour
{
   public Transform textNums;
    public raceMain racemain;
    horseSpeed horsespeed;
    public float speed;
    public bool startRace;
    public int Name;
    public float distance;
    int collideNum;
    public camera cam;
    public Transform finishLine;
    public cameraHelp one;
    public Animator anim;
    void Start(){
     horsespeed = GetComponent<horseSpeed>();
    }
    void OnTriggerEnter(Collider other)
    {
    if(other.CompareTag("midRace")){
       collideNum++;
       speed =  Random.Range(5.4f,6.4f);
        
      // From the tenth midRace trigger on, the winner draws 6.6–6.7, above the 5.4–6.4 range that
      // was just drawn.
      if(collideNum > 9){
         if(Name==racemain.winner){
        speed =  Random.Range(6.6f,6.7f);
         }
           if(System.Array.IndexOf(racemain.horsespeed,racemain.horsespeedOne )!=1){
             if(racemain.horsespeed[1].distance < -20f){
            racemain.horsespeed[1].speed = 6.1f;
            }
           }
       // Applies only when this horse is horsespeedOne and sits first in the array. If it leads
       // the second horse by more than 1.53 in x, every other horse gets 6.5–6.61.
       if(this.name == racemain.horsespeedOne.name && System.Array.IndexOf(racemain.horsespeed,racemain.horsespeedOne )==0){
         Debug.Log(racemain.horsespeed[0].transform.position.x -racemain.horsespeed[1].transform.position.x);
        if(racemain.horsespeed[0].transform.position.x -racemain.horsespeed[1].transform.position.x  >1.53){
         for(int k=1;k<racemain.horsespeed.Length;k++){
          racemain.horsespeed[k].speed = Random.Range(6.5f,6.61f);
         }
        }
       }
       one.endRace=true;
      }
       // From the eighth trigger on, horsespeedOne is set to 6.82 if its index is above 4, and the
       // helper camera takes horse 1's speed.
       if(collideNum>7){
      if(System.Array.IndexOf(racemain.horsespeed,racemain.horsespeedOne )>4){
        racemain.horsespeedOne.speed = 6.82f;
       }
        one.speed = racemain.horsespeed[1].speed;
       }
   }else if(other.gameObject.CompareTag("Finish")){
     // Deactivating the Finish trigger stops later horses from entering it again.
     other.gameObject.SetActive(false);
     for(int l=0;l<racemain.horsespeed.Length;l++){
             cam.enabled = false;
             one.startRace = false;
            racemain.imageResult();
              StartCoroutine(endGame());
            }
        }
      if(other.gameObject.CompareTag("MainCamera"))
      {
          racemain.cineCamera.SetActive(true);
          racemain.cam.enabled = false;
           racemain.camShake.Play("droneview");
        racemain.cineBool = true;
         Destroy(other.gameObject);
      }
        
    }
    void Update()
    {
      if(startRace){
      transform.Translate(speed*Time.deltaTime,0,0);
      distance= transform.position.x - finishLine.position.x;
       // Animation speed is scaled so that 4.6 plays at normal rate; for example, speed 6.9 plays
       // at 1.5x.
       anim.speed = speed/4.6f;
      
      // Fires once the horse is within 15 units before the line. endRace is set first, so
      // endRaceFunc runs only once.
      if(distance>-15f && racemain.endRace==false){
        racemain.endRace=true;
        racemain.endRaceFunc();
      }} 
          // Runs even before the race starts, so the labels always follow the array order.
          textNums.position  =racemain.textNums[System.Array.IndexOf(racemain.horsespeed,horsespeed)].transform.position;
    }
    IEnumerator endGame(){
    yield return new WaitForSeconds(3);
    UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
     }
}
