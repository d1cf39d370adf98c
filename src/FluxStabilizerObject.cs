using UnityEngine;

/// <summary>
/// Collectible that plays the attached cutscene and, once that is closed, shows the win trigger.
/// </summary>
public class FluxStabilizerObject : MonoBehaviour
{
    [SerializeField] bool objectCollected;

    //gets the cutscene script from the FluxStablizerObject
    public GameObject winTrigger;
    /// <summary>
    /// A Cutscene must sit on the same GameObject, since it is fetched with GetComponent.
    /// </summary>
    Cutscene cutscenescript;
    void Start()
    {
        cutscenescript = GetComponent<Cutscene>(); 
    }

    void Update()
    {
        // Runs every frame after collection, so closing the cutscene sets timeScale back to 1 and
        // this sets it to 0 again.
        if (cutscenescript.cutsceneLoaded == false && objectCollected == true)
        {
            winTrigger.SetActive(true);
            Time.timeScale = 0f;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        //checks if player has collieded with the stabilizer
        if (collision.gameObject.tag == "Player")
        {
            CollectObject();
            
        }
    }

    void CollectObject()
    {
        //if the player collides object becomes invisible. StartCutscene on cutsceneScript is started.
        gameObject.GetComponent<SpriteRenderer>().color = new Color(0,0,0, 0);
        cutscenescript.StartCutscene(); 
        objectCollected = true;

    }
}
