/*
 * Lets E, pressed while any collider is inside this object's trigger, toggle the EnemyShoot on the
 * same object by flipping its fireEnabled flag.
 */
using UnityEngine;

public class TurretButton : MonoBehaviour
{
    /// <summary>
    /// Tracks the switch state and starts true, matching EnemyShoot's default fireEnabled; the two
    /// are set together on each press.
    /// </summary>
    public bool active = true;
    public bool onoff;
    private bool inrange;
    public GameObject targetobject;
    EnemyShoot shootscript;
    bool canFire;


    // Start is called before the first frame update
    void Start()
    {
       shootscript = GetComponent<EnemyShoot>();
    }

    // Update is called once per frame
    void Update()
    {
        if (inrange)
        {
            if (Input.GetKeyDown(KeyCode.E) && !(active))
            {
                Debug.Log("Button Pressed On");
                shootscript.fireEnabled = true;
                active = true;
            }
            else if (Input.GetKeyDown(KeyCode.E) && active)
            {
                Debug.Log("Button Pressed Off");
                shootscript.fireEnabled = false;
                active = false;
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("Entered area");
        inrange = true;
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        Debug.Log("Exited Area");
        inrange = false;
    }
}
