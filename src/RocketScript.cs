using UnityEngine;

public class RocketScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The rocket lingers 0.1 s after hitting the boss before it is removed.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
       if(col.gameObject.tag == "Boss")
        {
            Debug.Log("Hit Boss lol");
            Destroy(gameObject, 0.1f);
        }
    }
}
