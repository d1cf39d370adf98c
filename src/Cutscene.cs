/*
 * Shows a cutscene object with time frozen: setting activateCutscene makes Update start it after
 * cutsceneDelay seconds, and pressing E while it is loaded hides it and restores normal time.
 * StartCutscene can also be called directly, as FluxStabilizerObject does.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class Cutscene : MonoBehaviour
{
    [SerializeField] public bool activateCutscene;
    public bool  cutsceneLoaded;
    public float cutsceneDelay = 0.05f;
    public GameObject cutscene;

    void Start()
    {
       
    }

    void Update()
    {
        if (cutsceneLoaded == false && activateCutscene == true)
        {
            cutsceneLoaded = true;        
            StartCoroutine(WaitForCutscene(cutsceneDelay));           
            
        }
        else if (Input.GetKeyDown(KeyCode.E) && cutsceneLoaded == true)
        {
            CloseCutscene();
        }

    }

    public IEnumerator WaitForCutscene(float delay)
    {
        // WaitForSeconds counts scaled time, so a timeScale of 0 set before the delay ends holds
        // this wait.
        yield return new WaitForSeconds(delay);
        StartCutscene();
    }

    public void StartCutscene()
    {
        Debug.Log("Cutscene active");
        Time.timeScale = 0f;
        cutscene.SetActive(true);
        activateCutscene = false;
        cutsceneLoaded = true;
    
    }

    void CloseCutscene()
    {
        activateCutscene = false;
        Time.timeScale = 1f;
        cutscene.SetActive(false);
        Debug.Log("Cutscene done");
        cutsceneLoaded = false;
    }

}
