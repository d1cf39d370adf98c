/*
 * Plays one scripted run through the scenes that Levels registers. It loads the menu, then
 * alternates host actions (key presses, axis values and trigger contacts) with frame steps, and
 * prints the resulting state through Say. Scene loads are only carried out at the end of a frame,
 * so each call that loads a scene is followed by Frames before anything in the new scene is looked
 * up. Most objects are found with Find just before use, because a load removes every object that
 * was not kept.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part: loads the menu and plays one fixed run through the game as a player would,
/// at 60 frames a second, printing after each step the state it changed.
/// </summary>
static class Program
{
    static void Main()
    {
        Levels.Register();
        // LoadScene only queues the scene, which is built at the end of the next Engine.Step, so
        // the 0.1 s of frames (6 steps) must run before anything in it can be found.
        SceneManager.LoadScene("Menu");
        Frames(0.1f);
        Say("start", Scene());

        Find<ContinueandNewGame>().NewGame();
        Frames(0.1f);
        Say("New game", Scene());

        // The ship is held across steps, but it must be looked up again after Level 2 loads,
        // because that load removes this object.
        var ship = Find<Player>().gameObject;
        // The axis keeps this value until it is set again, so it applies to every one of the 60
        // frames that follow.
        Input.SetAxis("Horizontal", 1);
        Frames(1);
        Input.SetAxis("Horizontal", 0);
        Say("steer right for 1 s", "ship at " + ship.transform.position);

        var enemy = Find<S2SEnemy>().gameObject;
        Key(KeyCode.Space);
        // This finds the fired copy: the ION prefab itself is not live, so FindObjectOfType can
        // only return a copy made during the Key frame.
        var ion = Find<IONBullet>().gameObject;
        Frames(0.2f);
        // Touch sends OnTriggerEnter2D to both sides only when both carry a Collider2D; the copy
        // has one copied from the prefab, and the enemy got one from Thing.
        Engine.Touch(ion, enemy);
        Frames(0.1f);
        Say("fire an ion at the enemy", $"ion slider {Find<PlayerShoot>().ionSlider.value}, enemy destroyed: {Find<S2SEnemy>() == null}");

        var slowmotion = Find<Slowmotion>();
        Key(KeyCode.Q);
        Frames(0.1f);
        Say("slow motion on", $"time scale {Time.timeScale}, slider {slowmotion.slowmoSlider.value:F3}");
        Key(KeyCode.Q);
        Say("slow motion off", $"time scale {Time.timeScale}");

        Key(KeyCode.Escape);
        Say("pause", $"time scale {Time.timeScale}, paused: {PauseMenu.GamePaused}");
        Find<PauseMenu>().Resume();
        Say("resume", $"time scale {Time.timeScale}, paused: {PauseMenu.GamePaused}");

        // The loop below steps 0.1 s at a time until the ship's y reaches the finish at 40, so it
        // ends only if the scripts keep moving the ship upward.
        var finish = Find<WinTrigger>().gameObject;
        while (ship.transform.position.y < finish.transform.position.y) Frames(0.1f);
        Engine.Touch(ship, finish);
        Say("reach the finish", $"ship at {ship.transform.position}, time scale {Time.timeScale}");
        Find<SceneLoader>().LevelManager("Level 2");
        Frames(0.1f);
        Say("next level", Scene());

        // Level 2 built a new ship, so the old reference is replaced.
        ship = Find<PlayerMovement>().gameObject;
        var doorButton = Find<DoorScript>().button;
        Press(ship, doorButton);
        Say("open the door with its button", $"door destroyed: {Find<DoorScript>() == null}");

        var laserButton = Find<LaserDirector>().button;
        Say("the laser wall", $"stands: {Find<laserWall>() != null}");
        Press(ship, laserButton);
        Say("switch the laser wall off", $"stands: {Find<laserWall>() != null}");
        // 3.1 s is 186 frames, just past the 3 s timeDelay that Levels gives the laser button.
        Frames(3.1f);
        Say("3 s later", $"stands: {Find<laserWall>() != null}");

        Engine.Touch(ship, Find<MasterDoorScript>().key);
        Frames(0.1f);
        Say("pick up the key", $"master door destroyed: {Find<MasterDoorScript>() == null}");

        Press(ship, Find<TurretButton>().gameObject);
        Say("switch the turret off", $"fires: {Find<TurretButton>().GetComponent<EnemyShoot>().fireEnabled}");

        var boss = Find<BossScript>();
        // Vertical is held at 1 until the ship's y reaches 24, the Boss Trigger's height, and then
        // the axis is set back to 0.
        Input.SetAxis("Vertical", 1);
        while (ship.transform.position.y < 24) Frames(0.1f);
        Input.SetAxis("Vertical", 0);
        Engine.Touch(ship, Find<bossTrigger>().gameObject);
        Frames(3);
        Say("start the boss", $"ship at {ship.transform.position}, boss lives {boss.bossLives}, boss aims along {boss.transform.up}");

        // Each pass waits whole seconds until the slider is full again, fires, and touches the
        // first live rocket to the boss; the loop ends only once bossDead is true.
        var rockets = Find<PlayerShoot>();
        while (!boss.bossDead)
        {
            while (rockets.ionSlider.value < 1) Frames(1);
            Key(KeyCode.Space);
            Engine.Touch(Find<RocketScript>().gameObject, boss.gameObject);
            Frames(0.2f);
            Say("hit the boss", $"lives {boss.bossLives}, laser delay {boss.LaserDelay}, laser force {boss.LaserForce}");
        }
        Say("boss dead", $"particles playing: {boss.particles.GetComponent<ParticleSystem>().isPlaying}, door destroyed: {Find<PowerFluxRoomDoor>() == null}");

        var stabilizer = Find<FluxStabilizerObject>();
        Engine.Touch(ship, stabilizer.gameObject);
        Frames(0.1f);
        Say("take the flux stabilizer", $"time scale {Time.timeScale}, cutscene shown: {stabilizer.GetComponent<Cutscene>().cutscene.activeSelf}");
        Key(KeyCode.E);
        Say("close the cutscene", $"time scale {Time.timeScale}, win trigger shown: {stabilizer.winTrigger.activeSelf}");
        Engine.Touch(ship, stabilizer.winTrigger);
        Say("reach the win trigger", $"win menu shown: {stabilizer.winTrigger.GetComponent<WinTrigger>().winMenuUI.activeSelf}");

        Find<SceneLoader>().SaveAndLoadMenu();
        Frames(0.1f);
        // GetInt reads the value back from the PlayerPrefs file, so it shows what the save wrote
        // to disk.
        Say("save and go to the menu", $"{Scene()}, saved scene {PlayerPrefs.GetInt("SavedScene")}");
        Find<ContinueandNewGame>().ContinueGame();
        Frames(0.1f);
        Say("continue", Scene());
        Find<SceneLoader>().QuitGame();
        Say("quit", $"quitting: {Engine.quitting}");
    }

    /// <summary>
    /// Returns the first matching component on a live object, or null once every match is destroyed
    /// or inactive.
    /// </summary>
    static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    static string Scene() => $"scene \"{SceneManager.GetActiveScene().name}\", music objects {GameObject.FindGameObjectsWithTag("Music").Length}";

    static void Say(string step, string state) => Console.WriteLine($"> {step}: {state}");

    static void Frames(float seconds)
    {
        // seconds * 60 is rounded to whole frames, so 0.1 gives 6 steps and 0.2 gives 12. Each
        // step is 1/60 s of unscaled time, which Engine.Step scales by Time.timeScale.
        for (var i = 0; i < Math.Round(seconds * 60); i++) Engine.Step(1f / 60);
    }

    static void Key(KeyCode key)
    {
        Input.Press(key);
        // The press is cleared at the end of this one step, so GetKeyDown is true during exactly
        // one frame.
        Engine.Step(1f / 60);
    }

    /// <summary>Walks into a button's area, presses E and walks out.</summary>
    static void Press(GameObject ship, GameObject button)
    {
        // This is a contact, then a one-frame E press while inside, then 6 more frames before
        // Leave sends OnTriggerExit2D.
        Engine.Touch(ship, button);
        Key(KeyCode.E);
        Frames(0.1f);
        Engine.Leave(ship, button);
    }
}
