/*
 * Fires laser prefabs from firePoint on a repeating timer once startDelay seconds pass;
 * fireEnabled, which TurretButton toggles, gates each shot as well as the start delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class EnemyShoot : MonoBehaviour
{   
    public Transform firePoint;
    public GameObject LaserPrefab;
    public float LaserForce = 20;
    public float LaserDelay = 3;
    public float startDelay; 
    public bool fireEnabled = true;
    private float currentTime;
    private bool shot;
    private bool ready; 
    
    
    // Start is called before the first frame update
    void Start()
    {
        // With fireEnabled false at Start, ready never becomes true, so enabling fire later does
        // not start shooting.
        if (fireEnabled == true)
        {
             
        StartCoroutine(StartDelay(startDelay));
        }

    }

    // Update is called once per frame
    void Update()
    {
        // A shot fires only when the timer is exactly zero; while fireEnabled is false the timer
        // keeps cycling once a shot has happened, so turning it back on resumes at the next zero.
        if (currentTime == 0 && ready == true)
        {
            if(fireEnabled == true)
            {
            Shoot();
            }
        }

        if (shot == true && currentTime < LaserDelay)
        {
            currentTime += Time.deltaTime;
        }
        if (currentTime >= LaserDelay)   
        {
            currentTime = 0;
        }
    }
    
    public IEnumerator StartDelay(float time)
    {
        yield return new WaitForSeconds(time);
        ready = true;
    }
    void Shoot()
    {
        GameObject Laser = Instantiate(LaserPrefab, firePoint.position, firePoint.rotation);
        Rigidbody2D rbEnemyLaser = Laser.GetComponent<Rigidbody2D>();
        rbEnemyLaser.AddForce(firePoint.up * LaserForce, ForceMode2D.Impulse);
        shot = true;
    }
}
