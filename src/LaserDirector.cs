using UnityEngine;

/// <summary>
/// Places a laser wall at start and adds or removes one as the linked button changes state.
/// </summary>
public class LaserDirector : MonoBehaviour
{

    public GameObject laserWall;
    public GameObject button;
    public Transform firePoint;
    public bool power;
    public bool directoractive = true;
    bool spawnedwall;
    ButtonScript buttonscript;
    laserWall laserWallscript;


    // Start is called before the first frame update
    public void Start()
    {
        buttonscript = button.GetComponent<ButtonScript>();
     
        // spawnedwall keeps the first wall from being spawned twice if Start is called again.
        if(directoractive == true && spawnedwall ==false)
        {
            Instantiate(laserWall, firePoint.position, firePoint.rotation);
          
            spawnedwall = true;
        }


    }
    //detects if the button is active or not
    // Update is called once per frame
    void Update()
    {
       if(buttonscript.buttonactive == true && power ==false)
        {
            //turn off
            Debug.Log("turn off");
            power = true;
            // Spawns another wall, kept to be removed later; the one from Start stays as well.
            laserWallscript = Instantiate(laserWall, firePoint.position, firePoint.rotation).GetComponent<laserWall>();
        }

        if (buttonscript.buttonactive == false && power == true)
        {
            //turn on
            Debug.Log("turn on");
            power = false;

            laserWallscript.DestroyGameObject();
        }
    }
}
