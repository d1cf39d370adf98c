/*
 * Keeps one Music-tagged object alive across scene loads, destroying any extra copy.
 */
using UnityEngine;


public class DontDestroy : MonoBehaviour
{
    void Awake()
    {
        if(GameObject.FindGameObjectsWithTag("Music").Length > 1)
        {
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(this.gameObject);
    }
}
