using UnityEngine;
using UnityEngine.SceneManagement; 

public class SceneLoader : MonoBehaviour
{
    int currentscene;
    string currentscenestring;
    // Start is called before the first frame update

    public void Start()
    {
        currentscene = SceneManager.GetActiveScene().buildIndex;
        Debug.Log(PlayerPrefs.GetInt("SavedScene", currentscene) + " is retarded");
      if(currentscene != 0 && currentscene != 1)
        {
            PlayerPrefs.SetInt("SavedScene", currentscene);
            Debug.Log(PlayerPrefs.GetInt("SavedScene", currentscene));
        }
    }

    //loads the given level from main menu
    public void LevelManager(string level)
    {
        SceneManager.LoadScene(level);
    }

    //loads the main menu
    public void LoadMenu()
    {
        SceneManager.LoadScene("Menu");
    }

    //saves progress and loads main menu
    public void SaveAndLoadMenu()
    {
        currentscene = SceneManager.GetActiveScene().buildIndex;      
        PlayerPrefs.SetInt("SavedScene", currentscene);
        Debug.Log(PlayerPrefs.GetInt("SavedScene",currentscene) + " saved");
           SceneManager.LoadScene("Menu");
        
    }

    //simply quits the game
    public void QuitGame()
    {
        Application.Quit();
    }

    //saevs progress and quits the game
    public void SaveAndQuit()
    {
        currentscene = SceneManager.GetActiveScene().buildIndex;
        PlayerPrefs.SetInt("SavedScene", currentscene);
        Application.Quit();
    }
}
