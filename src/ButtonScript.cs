/*
 * Toggles buttonactive with the E key while something is inside the trigger area; DoorScript and
 * LaserDirector read it. A timed button is never turned on by a press; pressing it while on starts
 * ActivateAgainDelay, which clears buttonactive for timeDelay seconds and then sets it again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ButtonScript : MonoBehaviour
{
    /// <summary>
    /// True while any collider is inside the trigger, since no tag is checked.
    /// </summary>
    private bool inrange;
    public bool buttonactive;

    [SerializeField] public bool timedButton;
    [SerializeField] public float timeDelay;
    [SerializeField] private bool buttonDelayPressed;

    void Update()
    {
        if(inrange)
        {
            if(Input.GetKeyDown(KeyCode.E) && buttonactive == false)
            {
                Debug.Log("Button Pressed On");

                if(timedButton == false)
                {
                    buttonactive = true;
                } 

            }
            else if(Input.GetKeyDown(KeyCode.E) && buttonactive == true)
            {
                Debug.Log("Button Pressed Off");

                if (timedButton == true)
                {
                    timer();
                }

                else
                {
                    buttonactive = false;
                }
                    
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("Entered area");
        inrange = true;
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        Debug.Log("Exited Area");
        inrange = false;
    }

    void timer()
    {
        StartCoroutine(ActivateAgainDelay(timeDelay));
    }

    public IEnumerator ActivateAgainDelay(float waitTime)
    {
        if(buttonDelayPressed == false)
        { 

        
    
        // buttonactive drops before the wait so readers see the switch off for the whole
        // timeDelay.
        buttonactive = false;
        buttonDelayPressed = true;

        yield return new WaitForSeconds(waitTime);
        Debug.LogError("Timer");
        buttonactive = true;
        buttonDelayPressed = false;
        }
    }
}
