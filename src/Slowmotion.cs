using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Q toggles slow motion, which drains a slider while on and refills it while off.
/// </summary>
public class Slowmotion : MonoBehaviour
{
    [SerializeField] public bool hasSlowMotion = true;
    [SerializeField] public float timeScale;
    public float drainSpeed = 1f;
    public float chargeSpeed = 1f;
    private bool slowMotionActive;
    public Slider slowmoSlider;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // if statement checks if player has slowmotion and if slowmotion is active
    // Update is called once per frame
    void Update()
    {
        // Charging only runs while hasSlowMotion is true and the power is off.
        if (hasSlowMotion == true && slowMotionActive == false)
        {
            if (Input.GetKeyDown(KeyCode.Q))
            {
                slowMotionActive = true;
                ActivateSlowMotion();
            }
            if (slowmoSlider.value < 1)
            {
                // Starts a coroutine every frame; each adds 0.001 right away, so refill depends on
                // frame rate, about 0.06 per second at 60 fps.
                StartCoroutine(PowerCharge(chargeSpeed));
            }
        }
        else if(slowMotionActive == true)
        {
            if (Input.GetKeyDown(KeyCode.Q))
            {
                slowMotionActive = false;
                DeactivateSlowMotion();
            }
            // Each frame removes 0.002 at once, so at 60 fps a full slider lasts about 8 s.
            if (slowmoSlider.value != 0)
            {
                StartCoroutine(PowerDrain(drainSpeed));
            }
            // Turns slow motion off when the slider runs empty, even without pressing Q.
            if (slowmoSlider.value <= 0)
            {
                slowMotionActive = false;
                DeactivateSlowMotion();
            }
        }
    }

  // ActivateSlowMotion sets Time.timescale so the timescale. DeactivateSlowMotion sets it back to normal
    public void ActivateSlowMotion()
    {
        // Overwrites Time.timeScale, so it also cancels a pause set elsewhere.
        Time.timeScale = timeScale;
    }
    void DeactivateSlowMotion()
    {
        // Always restores 1, which would also undo a pause or cutscene freeze that is active.
        Time.timeScale = 1f;
    }

  //PowerDrain and PowerCharge are 2 IENumerators. They either reduce or increase the value of a slider
    public IEnumerator PowerDrain (float Speed)
    {
        slowmoSlider.value -= 0.002f;
        yield return new WaitForSeconds(Speed); 
        Debug.Log("oof");
    }

    public IEnumerator PowerCharge(float speed)
    {
        slowmoSlider.value += 0.001f;
        yield return new WaitForSeconds(speed);
        Debug.Log("oof");
    }
}
