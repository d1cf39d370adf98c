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
                // Starts a coroutine every frame; each adds its frame's share right away, 0.06 per
                // second at chargeSpeed 1.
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
            // Each frame removes its share at once, so at drainSpeed 1 a full slider lasts about 8 s.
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

  // ActivateSlowMotion sets Time.timeScale to timeScale. DeactivateSlowMotion sets it back to normal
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
        slowmoSlider.value -= 0.12f * Speed * Time.unscaledDeltaTime;
        yield return new WaitForSeconds(Speed); 
        Debug.Log("oof");
    }

    public IEnumerator PowerCharge(float speed)
    {
        slowmoSlider.value += 0.06f * speed * Time.unscaledDeltaTime;
        yield return new WaitForSeconds(speed);
        Debug.Log("oof");
    }
}
