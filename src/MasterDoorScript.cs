using UnityEngine;

/// <summary>
/// Door removed once the linked key has been collected.
/// </summary>
public class MasterDoorScript : MonoBehaviour
{
    public GameObject key;
    bool notDestroyed = true;
    KeyScript keyScript;

    // Start is called before the first frame update
    void Start()
    {
        keyScript = key.GetComponent<KeyScript>();
    }
   
    // Update is called once per frame
    void Update()
    {
        if (keyScript.keyCollected == true && notDestroyed)
        {
            Destroy(gameObject);
        }
    }
}
