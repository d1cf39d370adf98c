using UnityEngine;

/// <summary>
/// Door removed once the linked button becomes active.
/// </summary>
public class DoorScript : MonoBehaviour
{
    public GameObject button;
    ButtonScript buttonScript;

    // Start is called before the first frame update
    void Start()
    {
        buttonScript = button.GetComponent<ButtonScript>();
    }

    // Update is called once per frame
    void Update()
    {
        if (buttonScript.buttonactive == true)
        {
            Destroy(gameObject); 
        }
    }
          
}
