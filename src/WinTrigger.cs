/*
 * Shows the win menu and freezes time when the Player enters the trigger, recording this in the
 * static LevelWinPause.
 */
using UnityEngine;

public class WinTrigger : MonoBehaviour
{

    public GameObject winMenuUI;
    public static bool LevelWinPause = false;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            WinPause();
        }
    }

    //brings the user to the win menu.
    void WinPause()
    {
        winMenuUI.SetActive(true);
        Time.timeScale = 0f;
        LevelWinPause = true;
        Debug.Log("Paused from WinMenu");
    }

}
