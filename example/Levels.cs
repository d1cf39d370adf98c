/*
 * Builds the game's scenes in code. Register adds one builder per scene to SceneManager's list,
 * and SceneManager runs a builder only when that scene loads, after the objects that were not kept
 * have been removed. Each builder creates GameObjects, adds scripts as components and sets their
 * public fields to the objects they need, so any object that a field refers to must be made first.
 * The helpers below make the pieces that recur. Common adds the pause menu, scene loader and music
 * that both levels share.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The build list, each scene made from the scripts of src/ and wired as its scene file would
/// wire it in the editor.
/// </summary>
public static class Levels
{
    /// <summary>
    /// The order sets the build indices (Menu 0, Lose 1, Level 1 2, Level 2 3), and any load by
    /// index depends on it.
    /// </summary>
    public static void Register()
    {
        SceneManager.AddScene("Menu", Menu);
        SceneManager.AddScene("Lose", Lose);
        SceneManager.AddScene("Level 1", Level1);
        SceneManager.AddScene("Level 2", Level2);
    }

    static void Menu()
    {
        // The menu has no camera and no ship, and its two scripts share one object.
        var menu = new GameObject("Main Menu");
        menu.AddComponent<ContinueandNewGame>();
        menu.AddComponent<SceneLoader>();
        Music();
    }

    static void Lose()
    {
        new GameObject("Lose Menu").AddComponent<SceneLoader>();
    }

    static void Level1()
    {
        // The camera gets no collider, so Engine.Touch never reaches it; Camera.main finds it by
        // the MainCamera tag.
        var camera = Thing("Main Camera", "MainCamera", 0, 0, false);
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraMovement>();

        var ship = Thing("Ship", "Player", 0, -3);
        ship.AddComponent<Player>();
        // A prefab is never in the scene list, so it is not updated and cannot be found; only the
        // copies that Instantiate makes take part in the game.
        var ion = Prefab("ION", "Player Bullet");
        ion.AddComponent<IONBullet>();
        Guns(ship, ion);

        var enemy = Thing("Enemy", "Enemies", 0, 6);
        // Euler(0, 0, 180) turns transform.up from (0, 1) to (0, -1), so the enemy at y 6 faces
        // down toward the ship at y -3.
        enemy.transform.rotation = Quaternion.Euler(0, 0, 180);
        enemy.AddComponent<S2SEnemy>();
        Turret(enemy, 1, 3);

        Thing("Wall", "Wall", 0, -8);
        // The finish sits at y 40, and Program steps frames until the ship reaches that height
        // before it touches the finish.
        Win(Thing("Finish", "Untagged", 0, 40));
        Common();
    }

    static void Level2()
    {
        // The ship is made before the camera because CompleteCameraController.player must refer to
        // it.
        var ship = Thing("Ship", "Player", 0, -3);
        var camera = Thing("Main Camera", "MainCamera", 0, 0, false);
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CompleteCameraController>().player = ship;

        ship.AddComponent<PlayerMovement>();
        ship.AddComponent<Animator>();
        var rocket = Prefab("Rocket", "Player Bullet");
        rocket.AddComponent<RocketScript>();
        Guns(ship, rocket);

        var doorButton = Thing("Door Button", "Untagged", 4, 0);
        doorButton.AddComponent<ButtonScript>();
        // DoorScript.button holds the button object itself, so the door and its button are linked
        // by reference, not by tag.
        Thing("Door", "Untagged", 4, 2).AddComponent<DoorScript>().button = doorButton;

        var laserButton = Thing("Laser Button", "Untagged", -4, 5);
        var timed = laserButton.AddComponent<ButtonScript>();
        timed.timedButton = true;
        timed.timeDelay = 3;
        timed.buttonactive = true;
        // The laser wall is a prefab held by the director, so no wall exists in the scene until a
        // copy is made from it.
        var wall = Prefab("Laser Wall", "Untagged");
        wall.AddComponent<laserWall>();
        var director = new GameObject("Laser Director");
        director.transform.position = new Vector3(-4, 8, 0);
        var laserDirector = director.AddComponent<LaserDirector>();
        laserDirector.laserWall = wall;
        laserDirector.button = laserButton;
        laserDirector.firePoint = director.transform;
        laserDirector.directoractive = false;

        var key = Thing("Key", "Untagged", 8, 10);
        key.AddComponent<KeyScript>();
        Thing("Master Door", "Untagged", 0, 14).AddComponent<MasterDoorScript>().key = key;

        var turret = Thing("Turret", "Untagged", -8, 18);
        // Euler(0, 0, -90) turns transform.up from (0, 1) to (1, 0), so the turret at x -8 faces
        // right, across the room toward x 0.
        turret.transform.rotation = Quaternion.Euler(0, 0, -90);
        Turret(turret, 1, 2);
        turret.AddComponent<TurretButton>();

        var boss = Thing("Boss", "Boss", 0, 32);
        // The Rigidbody2D makes Engine.Step move the boss by its velocity each frame, and nothing
        // collides with it to stop it.
        boss.AddComponent<Rigidbody2D>();
        boss.AddComponent<Animator>();
        // The particles live on a separate object. BossScript gets only its transform, and Program
        // reaches the ParticleSystem through that transform.
        var particles = new GameObject("Boss Particles");
        particles.AddComponent<ParticleSystem>();
        var bossScript = boss.AddComponent<BossScript>();
        bossScript.playerTransform = ship.transform;
        bossScript.playerObject = ship;
        bossScript.firePoint = boss.transform;
        bossScript.bossLaser = Laser("Boss Laser");
        bossScript.particles = particles.transform;
        bossScript.LaserDelay = 3;
        bossScript.startDelay = 2;
        // The trigger sits at y 24, between the master door at 14 and the boss at 32; Program
        // walks the ship up to exactly this height.
        Thing("Boss Trigger", "Untagged", 0, 24).AddComponent<bossTrigger>().Boss = boss;
        Thing("Power Flux Room Door", "Untagged", 0, 38).AddComponent<PowerFluxRoomDoor>().boss = boss;

        var stabilizer = Thing("Flux Stabilizer", "Untagged", 0, 42);
        stabilizer.AddComponent<SpriteRenderer>();
        stabilizer.AddComponent<Cutscene>().cutscene = Hidden("Cutscene");
        var winTrigger = Thing("Win Trigger", "Untagged", 0, 44);
        Win(winTrigger);
        // The trigger is hidden only after Win has added WinTrigger. AddComponent calls Awake only
        // on a live object, so hiding the trigger first would leave WinTrigger without its Awake.
        winTrigger.SetActive(false);
        stabilizer.AddComponent<FluxStabilizerObject>().winTrigger = winTrigger;
        Common();
    }

    /// <summary>An object in the scene; with a collider it takes part in triggers.</summary>
    static GameObject Thing(string name, string tag, float x, float y, bool collider = true)
    {
        // The tag is set as the object is made, before anything searches by it, such as
        // Camera.main looking for MainCamera.
        var thing = new GameObject(name) { tag = tag };
        thing.transform.position = new Vector3(x, y, 0);
        // Engine.Touch and Engine.Leave ignore any object without a collider, which is why the
        // camera passes false.
        if (collider) thing.AddComponent<Collider2D>();
        return thing;
    }

    static GameObject Prefab(string name, string tag)
    {
        // Engine.Prefab makes an object outside the scene, so the AddComponent calls here and in
        // the callers do not run Awake; Instantiate copies every component and wakes the copies.
        var prefab = Engine.Prefab(name);
        prefab.tag = tag;
        prefab.AddComponent<Collider2D>();
        prefab.AddComponent<Rigidbody2D>();
        return prefab;
    }

    /// <summary>A menu or screen, hidden until a script shows it.</summary>
    static GameObject Hidden(string name)
    {
        var hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    static Slider FullSlider(string name)
    {
        var slider = new GameObject(name).AddComponent<Slider>();
        // The slider starts full, at 1.
        slider.value = 1;
        return slider;
    }

    static void Guns(GameObject ship, GameObject bullet)
    {
        // The same fields serve both levels, so in Level 2 ionPrefab holds the rocket prefab.
        var shoot = ship.AddComponent<PlayerShoot>();
        shoot.hasIon = true;
        shoot.firePoint = ship.transform;
        shoot.ionPrefab = bullet;
        shoot.ionSlider = FullSlider("Ion Slider");
        var slowmotion = ship.AddComponent<Slowmotion>();
        slowmotion.timeScale = 0.5f;
        slowmotion.slowmoSlider = FullSlider("Slowmotion Slider");
    }

    static GameObject Laser(string name)
    {
        // Each call makes a new laser prefab, so every turret and the boss have their own.
        var laser = Prefab(name, "Laser");
        laser.AddComponent<EnemyLaser>().laserDestroyTime = 3;
        laser.AddComponent<Collision>();
        return laser;
    }

    static void Turret(GameObject turret, float startDelay, float laserDelay)
    {
        var shoot = turret.AddComponent<EnemyShoot>();
        shoot.firePoint = turret.transform;
        shoot.LaserPrefab = Laser("Laser");
        shoot.LaserForce = 5;
        shoot.startDelay = startDelay;
        shoot.LaserDelay = laserDelay;
    }

    static void Win(GameObject trigger)
    {
        // Each win trigger gets its own Win Menu, which starts hidden.
        trigger.AddComponent<WinTrigger>().winMenuUI = Hidden("Win Menu");
    }

    static void Common()
    {
        // Both levels share these objects; the Pause Menu starts hidden until PauseMenu shows it.
        new GameObject("Pause").AddComponent<PauseMenu>().pauseMenuUI = Hidden("Pause Menu");
        new GameObject("Scene Loader").AddComponent<SceneLoader>();
        Music();
    }

    /// <summary>
    /// The menu and each level add another Music object. After each load, Program counts the live
    /// objects tagged Music to show how many there are.
    /// </summary>
    static void Music()
    {
        var music = new GameObject("Music") { tag = "Music" };
        music.AddComponent<AudioSource>();
        music.AddComponent<DontDestroy>();
    }
}
