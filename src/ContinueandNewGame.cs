using UnityEngine;
using UnityEngine.SceneManagement; 

public class ContinueandNewGame : MonoBehaviour
{

    //continues the game by loading the scene saved in "Save and Load Menu" and loads that
    int sceneToContinue;
    /// <summary>
    /// Loads the saved scene; 0 is also what GetInt returns with no save, so indices 0 and 1 are
    /// never restored.
    /// </summary>
    public void ContinueGame()
    {
        sceneToContinue = PlayerPrefs.GetInt("SavedScene");
        if (sceneToContinue != 0 && sceneToContinue != 1)
        {
            SceneManager.LoadScene(sceneToContinue);
        }
    }

    //starts a new game from the first level
    public void NewGame()
    {
        // The scene name must match one in the build settings.
        SceneManager.LoadScene("Level 1");
    }
}
