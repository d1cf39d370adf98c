/*
 * Runs a boss that, once bossStart is set, turns each frame to face the player, fires lasers on a
 * timer, and shortens that timer and raises shot force as its lives fall. Player bullets entering
 * its trigger cost one life and fire the Hit animation trigger, which HitColor clears after
 * colorTime. StartDelay sets ready after startDelay seconds, which gates the first shot; at zero
 * lives the boss marks itself dead and is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossScript : MonoBehaviour
{
    private Rigidbody2D rb;

	[SerializeField] public Transform playerTransform;
	public GameObject playerObject;
    public Transform firePoint;
    public GameObject bossLaser;
    public Transform particles;
    public Transform explosionParticles;

	//animation
    public Animator  anim;

	//bosslives 
	[SerializeField] public int bossLives = 4;
    /// <summary>
    /// Set true from outside, as bossTrigger does, to run PointAtPlayer, ShootDelay and
    /// BossDifficulty each frame; cleared again on death.
    /// </summary>
    public  bool bossStart;
    public  bool bossDead;
    public  bool playerMoving;

    private float currentTime;
    public float LaserForce;
    public float LaserDelay;
    public float startDelay;
    private bool shot;
    private bool ready; 

    int moving = Animator.StringToHash("isMoving");
    int hit = Animator.StringToHash("Hit");
    float colorTime = .2f;

    private PlayerMovement playerMoveScript;

    void Start()
    {
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
        StartCoroutine(StartDelay(startDelay)); 
        playerMoveScript = playerObject.GetComponent<PlayerMovement>();

    }

    // Update is called once per frame
    [System.Obsolete]
    void Update()
    {
        if (bossStart == true)
        {
            PointAtPlayer();
            ShootDelay();
            BossDifficulty();
        }
    }

    void ShootDelay()
    {
        // A shot fires only on frames where the timer is exactly zero, so after the reset below
        // one frame passes before the next shot; with LaserDelay 2, shots land about every 2 s
        // plus a frame.
        if (currentTime == 0 && ready == true)
        {
            Shoot();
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

    void PointAtPlayer()
    {
        Vector3 dif = playerTransform.position - transform.position;

        anim.SetTrigger(moving);

        float angle = Mathf.Atan2(dif.y,dif.x)*Mathf.Rad2Deg;
        // Atan2 gives the world angle to the player, and subtracting 90 lines up the object's up
        // axis, which Shoot fires along; a player straight to the right (0°) gives rotation -90.
        rb.rotation = angle - 90f ;
        if (playerMoveScript.isMoving == true)
        {
            anim.SetTrigger(moving);
        }
        else {
            anim.ResetTrigger(moving);
              
        }


    }

    public IEnumerator StartDelay(float time)
    {
        yield return new WaitForSeconds(time);
        ready = true;
    }
    void Shoot()
    {
        
        GameObject Laser = Instantiate(bossLaser, firePoint.position, firePoint.rotation);
        Rigidbody2D rbEnemyLaser = Laser.GetComponent<Rigidbody2D>();
        rbEnemyLaser.AddForce(firePoint.up * LaserForce, ForceMode2D.Impulse);
        shot = true;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player Bullet")
        {
            // Guarded so lives stop at zero, which keeps the death case below reachable.
            if (bossLives > 0) bossLives -= 1;
            anim.SetTrigger(hit);
            StartCoroutine(HitColor(colorTime));
        }
    }




    /// <summary>
    /// Re-applied every frame: each life count overwrites LaserDelay and LaserForce, so at 4 lives
    /// LaserDelay keeps its Inspector value and only force changes.
    /// </summary>
    [System.Obsolete]
    public void BossDifficulty()
    {   

        //First Fase ION
        //Level 4
        if (bossLives == 4)   
        {
            LaserForce = 10;
        }
        //Second Fase L-Cannon
        //Level 3
        if (bossLives == 3)
        {
            LaserDelay = 2;
            LaserForce = 15;
        }
        //Third Fase Rocket
        //Level 2
        if (bossLives == 2)
        {
            LaserDelay = 1;
            LaserForce = 20;
        }
        //Fourth Fase Slowmo
        //Level 1
        if (bossLives == 1)
        {
            LaserDelay = 0.5f;
            LaserForce = 25;
        }
        //Death
        //Level 0
        if (bossLives == 0)
        {
            bossStart = false;
            bossDead = true;
            particles.GetComponent<ParticleSystem>().Play();
            Destroy(gameObject);
        }
    }

    public IEnumerator HitColor(float time)
    {

        yield return new WaitForSeconds(time);
        anim.ResetTrigger(hit);
        

    }

}
