using UnityEngine;

/// <summary>
/// Starts the boss when any collider enters this trigger.
/// </summary>
public class bossTrigger : MonoBehaviour
{
    public GameObject Boss;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Requires a BossScript on Boss; the boss still waits for its own startDelay before
        // firing.
        Boss.GetComponent<BossScript>().bossStart =true;
    }
}
