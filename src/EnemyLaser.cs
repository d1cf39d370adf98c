using UnityEngine;

/// <summary>
/// Laser projectile that removes itself after laserDestroyTime seconds.
/// </summary>
public class EnemyLaser : MonoBehaviour
{
    [SerializeField] public float laserDestroyTime;
    public AudioClip pewsound;
    private AudioSource myaudioSource; 
    
    // Start is called before the first frame update
    void Start()
    {
        
    }


    //Makes sure the proyectile gets destroyed once when it no longer is used in the game.
    // Update is called once per frame
    void Update()
    {
        // Called every frame; each call schedules another destroy, and the first one due removes
        // the object.
        Destroy(gameObject,laserDestroyTime);  
    }   
}
