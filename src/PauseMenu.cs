/*
 * Toggles a pause overlay with Escape, freezing time through Time.timeScale and recording the
 * state in static GamePaused so other code can read it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{

    public static bool GamePaused = false;
    public static bool LevelWinPause = false;
    public GameObject pauseMenuUI;

    void Start()
    {
        // Time.timeScale persists across scene loads, so this undoes a freeze left by the previous
        // scene.
        Time.timeScale = 1f;
    }
    // Update is called once per frame
    void Update()
    {
        //detects if user has pressed ESC
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GamePaused)
            {
                Resume();
            }
            else 
            {
                Pause();
            }
        }
    }

    public void Resume()
    {
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GamePaused = false;
        Debug.Log("Resumed from PauseMenu");
    }

    void Pause()
    {
        pauseMenuUI.SetActive(true);
        Time.timeScale = 0f;
        GamePaused = true;
        Debug.Log("Paused from PauseMenu");
    }





}
