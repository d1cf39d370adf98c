using UnityEngine;

/// <summary>
/// Laser wall whose removal is driven by LaserDirector.
/// </summary>
public class laserWall : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

 
    // Update is called once per frame
    void Update()
    {
        
    }

    public void DestroyGameObject ()
    {
        Debug.Log("Destroyed");
        Destroy(gameObject);    
    }

}
