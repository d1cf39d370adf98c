/*
 * Fires an ion projectile on Space when hasIon is set and the slider is full, then empties the
 * slider; while the slider is below full, each frame starts IonCharging, which adds 0.001 after
 * timeWaitCharge seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerShoot : MonoBehaviour
{
    [SerializeField] private int charge = 1;
    public Transform firePoint;
    public GameObject ionPrefab;
    public float ionForce = 20f;
    public float ionDelay = 3f;
    public bool hasIon;
    private float currentTime;
    public float timeWaitCharge = 0.1f;
    private bool shot;
    public Slider ionSlider;
 
    void Start()
    {       
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) && hasIon == true && ionSlider.value >= 1)
        {
            Shoot();
        }   

        if(ionSlider.value < 1)
        {
            // One coroutine starts per frame, so the refill rate follows frame rate: at 60 fps
            // about 0.06 per second, roughly 17 s from empty to full.
            StartCoroutine(IonCharging(timeWaitCharge));
        }
    }

    void Shoot()
    {
        GameObject ion = Instantiate(ionPrefab, firePoint.position, firePoint.rotation);
        Rigidbody2D rbIon = ion.GetComponent<Rigidbody2D>();
        rbIon.AddForce(firePoint.up * ionForce, ForceMode2D.Impulse);
        Debug.Log("Summonned ION");
        shot = true;
        ionSlider.value = 0;
    }

    public IEnumerator IonCharging(float timewait)
    {
        yield return new WaitForSeconds(timewait); 
        ionSlider.value += 0.001f;
    }
}
