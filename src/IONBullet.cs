/*
 * Projectile that, on entering a trigger with an Enemies-tagged object, destroys that object and
 * itself.
 */
using UnityEngine;

public class IONBullet : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Enemies")
        {
            Debug.Log(col.gameObject);
            Destroy(col.gameObject);
            Destroy(gameObject);
        }
    }
}
