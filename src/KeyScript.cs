using UnityEngine;

public class KeyScript : MonoBehaviour
{
   [SerializeField] public bool keyCollected;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Any collider triggers collection, not only the player.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D collision)
    {
        Collect();
        Debug.Log(gameObject +" collided with " + collision);

    }

    void Collect()
    {
        // Doors read keyCollected through their reference to this object, which is destroyed at
        // the end of this frame.
        keyCollected = true;
        Destroy(gameObject);
    }

} 
