/*
 * On trigger contact, loads the Lose scene for a Player tag and destroys itself for a Wall tag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Collision : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Player")
        {
            SceneManager.LoadScene("Lose");
        }
        if(col.gameObject.tag == "Wall")
        {
            Destroy(gameObject);
        }
    }

}
