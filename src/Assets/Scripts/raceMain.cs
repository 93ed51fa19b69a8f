/*
 * Starts and presents a horse race: one second after the object is enabled, every horse is
 * released with a random speed and the start doors open. Each frame it re-sorts the horses, and
 * until the race ends the C key toggles a drone camera.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class raceMain : MonoBehaviour
{
    public int winner;
    public horseSpeed[] horsespeed;
    public horseSpeed[] horsespeedRef;
    public Transform[] textNums;
    public horseSpeed horsespeedOne;
    public Animator camShake;
    public GameObject[] material;
    public Animator[] anims;
    public Animator[] jocAnims;
    public cameraHelp one;
    public GameObject cineCamera;
    public Camera cam;
    public bool endRace;

    public bool cineBool;
    public Image finalImage;
    public Sprite[] ims;
    public GameObject finalObj;
    public GameObject closedDoors;
    public GameObject OpenDoors;

    public mainLogicATwo2 mainlogic;


    private void OnEnable()
    {
        StartCoroutine(startFunc());
        
    }

    public void endRaceFunc()
    {
        cineCamera.SetActive(false);
        cam.enabled = true;
    }

    public void cineCameraFunc()
    {
        Debug.Log("run???");
        // Each call flips the view: one switches to the drone camera and plays its animation, the
        // next returns to the main camera.
        cineBool = !cineBool;
        if (cineBool)
        {
            cineCamera.SetActive(true);
            cam.enabled = false;
            camShake.Play("droneview");
        }
        else
        {
            cineCamera.SetActive(false);
            cam.enabled = true;
        }

    }

    private void Update()
    {
        // The horse farthest from the world origin comes first, and the order is rebuilt every
        // frame.
        horsespeed = horsespeed.OrderByDescending(d => d.transform.position.sqrMagnitude).ToArray();

        
        if(Input.GetKeyDown(KeyCode.C) && !endRace)
        {
            cineCameraFunc();
        }
    }

    public void imageResult()
    {
        finalObj.SetActive(true);
        // ims must have a sprite for every resultNum the main logic can produce.
        finalImage.sprite=ims[mainlogic.resultNum];
    }
    IEnumerator startFunc()
    {
        yield return new WaitForSeconds(1f);

        for (int i = 0; i < horsespeed.Length; i++)
        {
            horsespeed[i].startRace = true;
            // Each horse draws its own speed between 4.5 and 5.2.
            horsespeed[i].speed = Random.Range(4.5f, 5.2f);

        }
        OpenDoors.SetActive(true);
        closedDoors.SetActive(false);
        one.startRace=true;

    }
}
