/*
 * Plays the game's scenes frame by frame through the Engine helpers and checks each behaviour with
 * xUnit assertions. The constructor clears the engine, PlayerPrefs and the static pause flag and
 * then registers the levels, so tests share no state. A test loads a scene, moves time on with
 * Play, Engine.Step or Key, and feeds input through Input.SetAxis and Input.Press. Engine.Touch
 * reports a contact, which scripts see at once or on the next step. Small helpers find objects by
 * type or tag so each assertion stays one line.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// One test a job of the game, each through the scenes that example/Levels.cs builds, played as
/// the example plays them at 60 frames a second.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Every helper advances time in steps of this size, so Play(1) runs 60 steps.
    /// </summary>
    const float Frame = 1f / 60;

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test. Levels are
    /// registered only after the reset, so they land in the cleared engine.
    /// </summary>
    public GameTests()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        // GamePaused is static, so without this a paused state from one test would carry into the
        // next.
        PauseMenu.GamePaused = false;
        Levels.Register();
    }

    /// <summary>Loads the scene and runs the frame that starts its scripts.</summary>
    static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        // The second step means Load returns after one full frame of play. Tests that need the
        // state right after the first frame call SceneManager.LoadScene and a single Engine.Step
        // themselves.
        Engine.Step(Frame);
        Engine.Step(Frame);
    }

    static void Play(float seconds)
    {
        // Rounding keeps float error from dropping or adding a step: Play(0.9f) runs 54 steps and
        // Play(0.05f) runs 3.
        for (var i = 0; i < System.Math.Round(seconds / Frame); i++) Engine.Step(Frame);
    }

    static void Key(KeyCode key)
    {
        // The press comes before the step, so scripts see the key during that frame.
        Input.Press(key);
        Engine.Step(Frame);
    }

    /// <summary>
    /// Object is the alias for UnityEngine.Object. Tests assert null on the result when no object
    /// of the type is left.
    /// </summary>
    static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    /// <summary>
    /// Only objects whose name ends in "(Clone)" are counted. Count("Laser", "Laser") therefore
    /// counts "Laser(Clone)" objects and leaves out "Boss Laser(Clone)" under the same tag.
    /// </summary>
    static int Count(string tag, string name) => GameObject.FindGameObjectsWithTag(tag).Count(o => o.name == name + "(Clone)");

    /// <summary>
    /// Single throws unless exactly one object has the Player tag, so each use also checks that
    /// there is one ship.
    /// </summary>
    static GameObject Ship => GameObject.FindGameObjectsWithTag("Player").Single();

    /// <summary>
    /// Passes when actual is within 0.1 either side of expected, ends included.
    /// </summary>
    static void Near(float expected, float actual) => Assert.InRange(actual, expected - 0.1f, expected + 0.1f);

    [Fact]
    public void ScrollingShipRisesAndSteersWithinBounds()
    {
        // The ship rises 5 units in one second with no input. After two seconds of full left the x
        // is exactly -6, and after two of full right exactly 6, so sideways motion stops at the
        // bound rather than near it.
        Load("Level 1");
        var start = Ship.transform.position;
        Input.SetAxis("Horizontal", 0.3f);
        Play(1);
        Near(start.y + 5, Ship.transform.position.y);
        Near(3, Ship.transform.position.x);
        Input.SetAxis("Horizontal", -1);
        Play(2);
        Assert.Equal(-6, Ship.transform.position.x);
        Input.SetAxis("Horizontal", 1);
        Play(2);
        Assert.Equal(6, Ship.transform.position.x);
    }

    [Fact]
    public void FreeShipMovesWithinBoundsAnimatesAndTurns()
    {
        // Half a second at axis 1 and 0.5 brings the ship to about (5, -0.5). Longer runs end
        // exactly at (12, 45) and (-12, -4), the bounds of this level.
        Load("Level 2");
        var animator = Ship.GetComponent<Animator>();
        var movement = Ship.GetComponent<PlayerMovement>();
        Input.SetAxis("Horizontal", 1);
        Input.SetAxis("Vertical", 0.5f);
        Play(0.5f);
        Near(5, Ship.transform.position.x);
        Near(-0.5f, Ship.transform.position.y);
        Assert.True(movement.isMoving && animator.GetBool("isMovingAnim"));
        Input.SetAxis("Vertical", 1);
        Play(5);
        Assert.Equal((12f, 45f), (Ship.transform.position.x, Ship.transform.position.y));
        Input.SetAxis("Horizontal", -1);
        Input.SetAxis("Vertical", -1);
        Play(6);
        Assert.Equal((-12f, -4f), (Ship.transform.position.x, Ship.transform.position.y));
        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 0);
        // One step with both axes at zero is enough to clear both the isMoving flag and the
        // animator bool.
        Engine.Step(Frame);
        Assert.False(movement.isMoving || animator.GetBool("isMovingAnim"));

        // Rotates the unit x vector by the ship's rotation: +1 means facing right and -1 facing
        // left. A second press of A keeps the ship facing left, and D turns it back.
        float Facing() => (Ship.transform.rotation * new Vector3(1, 0, 0)).x;
        Near(1, Facing());
        Key(KeyCode.A);
        Near(-1, Facing());
        Key(KeyCode.A);
        Near(-1, Facing());
        Key(KeyCode.D);
        Near(1, Facing());
    }

    [Fact]
    public void ScrollingCameraRises()
    {
        Load("Level 1");
        // Over two seconds the camera rises 10 units, the same 5 a second the ship rises in Level
        // 1.
        var camera = Find<CameraMovement>().transform;
        var y = camera.position.y;
        Play(2);
        Near(y + 10, camera.position.y);
    }

    [Fact]
    public void FollowCameraKeepsItsOffsetToTheShip()
    {
        // The offset is taken after one frame. After a second of diagonal input the ship reaches
        // about y 7, and the camera must keep that offset within 0.1 on each axis.
        SceneManager.LoadScene("Level 2");
        Engine.Step(Frame);
        var camera = Find<CompleteCameraController>().transform;
        var offset = camera.position - Ship.transform.position;
        Input.SetAxis("Horizontal", 1);
        Input.SetAxis("Vertical", 1);
        Play(1);
        Near(7, Ship.transform.position.y);
        Near(offset.x, camera.position.x - Ship.transform.position.x);
        Near(offset.y, camera.position.y - Ship.transform.position.y);
    }

    [Fact]
    public void IonShotFliesAlongTheShipAndNeedsAFullSlider()
    {
        Load("Level 1");
        var shoot = Find<PlayerShoot>();
        // A 90° turn about z maps the ship's up vector (0, 1) to (-1, 0), so the ion is expected
        // to move at (-ionForce, 0).
        Ship.transform.rotation = Quaternion.Euler(0, 0, 90);
        Key(KeyCode.Space);
        var ion = Find<IONBullet>().gameObject;
        // Firing leaves the slider at 0.
        Assert.Equal(0, shoot.ionSlider.value);
        Near(-shoot.ionForce, ion.GetComponent<Rigidbody2D>().velocity.x);
        Near(0, ion.GetComponent<Rigidbody2D>().velocity.y);

        Play(5);
        // Five seconds do not refill the slider, so this press fires nothing and the first ion is
        // still the only Player Bullet.
        Key(KeyCode.Space);
        Assert.Single(GameObject.FindGameObjectsWithTag("Player Bullet"));
        while (shoot.ionSlider.value < 1) Engine.Step(Frame);
        // Even with a full slider, nothing fires while hasIon is false. Once hasIon is back on,
        // the press gives a second bullet.
        shoot.hasIon = false;
        Key(KeyCode.Space);
        Assert.Single(GameObject.FindGameObjectsWithTag("Player Bullet"));
        shoot.hasIon = true;
        Key(KeyCode.Space);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Player Bullet").Length);

        var wall = GameObject.FindGameObjectsWithTag("Wall").Single();
        // Touching the wall destroys neither the ion nor the wall. Touching the side-to-side enemy
        // removes every object tagged Enemies along with the ion, which leaves only the second
        // shot.
        Engine.Touch(ion, wall);
        Engine.Step(Frame);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Player Bullet").Length);
        Assert.Single(GameObject.FindGameObjectsWithTag("Wall"));
        Engine.Touch(ion, Find<S2SEnemy>().gameObject);
        Engine.Step(Frame);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemies"));
        Assert.Single(GameObject.FindGameObjectsWithTag("Player Bullet"));
    }

    [Fact]
    public void TurretFiresAfterItsDelayThenEveryLaserDelayAndLasersExpire()
    {
        Load("Level 2");
        var turret = Find<TurretButton>().GetComponent<EnemyShoot>();
        // With delays of 1 and 2, the first laser comes between 0.93 and 1.23 s after load and the
        // second between 2.83 and 3.13 s. The first is gone by 4.13 s, having lived about three
        // seconds. NotSame confirms that the remaining laser is the second one.
        Assert.Equal((1f, 2f), (turret.startDelay, turret.LaserDelay));
        Play(0.9f);
        Assert.Equal(0, Count("Laser", "Laser"));
        Play(0.3f);
        Assert.Equal(1, Count("Laser", "Laser"));
        var first = Find<EnemyLaser>();
        Play(1.6f);
        Assert.Equal(1, Count("Laser", "Laser"));
        Play(0.3f);
        Assert.Equal(2, Count("Laser", "Laser"));
        Play(0.7f);
        Assert.Equal(2, Count("Laser", "Laser"));
        Play(0.3f);
        Assert.Equal(1, Count("Laser", "Laser"));
        Assert.NotSame(first, Find<EnemyLaser>());
    }

    [Fact]
    public void TurretDisabledAtStartNeverFires()
    {
        SceneManager.LoadScene("Level 2");
        Engine.Step(Frame);
        var turret = Find<TurretButton>().GetComponent<EnemyShoot>();
        // Fire is turned off after the first frame, before the one-second start delay runs out.
        // Turning it back on two seconds later still yields no laser in the next three seconds.
        turret.fireEnabled = false;
        Play(2);
        turret.fireEnabled = true;
        Play(3);
        Assert.Equal(0, Count("Laser", "Laser"));
    }

    [Fact]
    public void SideToSideEnemyReversesAtTheCameraEdgesAndStaysInside()
    {
        Load("Level 1");
        var enemy = Find<S2SEnemy>().transform;
        // The world x of the right viewport border. The enemy's swing is checked against this edge
        // and its mirror -edge, with 1.2 units of slack inside each. 240 steps make four seconds.
        var edge = Find<Camera>().ViewportToWorldPoint(new Vector3(1, 0, 0)).x;
        // Both limits start at 0, so they record only how far the enemy goes past x 0 on each
        // side.
        float min = 0, max = 0;
        for (var i = 0; i < 240; i++)
        {
            Engine.Step(Frame);
            min = System.Math.Min(min, enemy.position.x);
            max = System.Math.Max(max, enemy.position.x);
        }
        Assert.InRange(max, edge - 1.2f, edge);
        Assert.InRange(min, -edge, -edge + 1.2f);
    }

    [Fact]
    public void HazardOnTheShipLosesAndOnAWallGoesAlone()
    {
        Load("Level 1");
        // 1.2 seconds gives a hazard carrying Collision time to appear. Hitting the wall destroys
        // only the hazard and the scene stays.
        Play(1.2f);
        var laser = Find<Collision>().gameObject;
        Engine.Touch(laser, GameObject.FindGameObjectsWithTag("Wall").Single());
        Engine.Step(Frame);
        Assert.Null(Find<Collision>());
        Assert.Single(GameObject.FindGameObjectsWithTag("Wall"));
        Assert.Equal("Level 1", SceneManager.GetActiveScene().name);
        Play(3);
        // A hazard touching the ship makes Lose the active scene after one step.
        Engine.Touch(Find<Collision>().gameObject, Ship);
        Engine.Step(Frame);
        Assert.Equal("Lose", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ButtonOpensItsDoorAndTimedButtonComesBackOnItself()
    {
        Load("Level 2");
        var door = Find<DoorScript>();
        var button = door.button.GetComponent<ButtonScript>();
        // Pressing E without touching the button does nothing. After contact, E switches the
        // button on and removes its door, and a third E switches it off again.
        Key(KeyCode.E);
        Assert.False(button.buttonactive);
        Engine.Touch(Ship, button.gameObject);
        Key(KeyCode.E);
        Assert.True(button.buttonactive);
        Assert.Null(Find<DoorScript>());
        Key(KeyCode.E);
        Assert.False(button.buttonactive);

        // The timed button goes the other way: E turns it off and a second E does not turn it back
        // on. It turns itself on again between 0.1 s before and 0.1 s after timeDelay.
        var timed = Find<LaserDirector>().button.GetComponent<ButtonScript>();
        Engine.Touch(Ship, timed.gameObject);
        Key(KeyCode.E);
        Assert.False(timed.buttonactive);
        Key(KeyCode.E);
        Assert.False(timed.buttonactive);
        Play(timed.timeDelay - 0.1f);
        Assert.False(timed.buttonactive);
        Play(0.2f);
        Assert.True(timed.buttonactive);
    }

    [Fact]
    public void LaserWallGoesForTheTimedButtonsDelayAndComesBack()
    {
        Load("Level 2");
        Engine.Step(Frame);
        var wall = Find<laserWall>();
        Assert.NotNull(wall);
        // A second director shares the real director's laserWall, but its own button is active and
        // directoractive is false. Switching that button off must leave the same wall instance in
        // place.
        var otherButton = new GameObject("Other Button").AddComponent<ButtonScript>();
        otherButton.buttonactive = true;
        var other = new GameObject("Other Director").AddComponent<LaserDirector>();
        (other.laserWall, other.button, other.firePoint, other.directoractive) = (Find<LaserDirector>().laserWall, otherButton.gameObject, other.transform, false);
        Engine.Step(Frame);
        otherButton.buttonactive = false;
        Engine.Step(Frame);
        Assert.Same(wall, Find<laserWall>());
        // Pressing the timed button removes the wall within a step. After 3.1 seconds a new wall
        // instance is back.
        Engine.Touch(Ship, Find<LaserDirector>().button);
        Key(KeyCode.E);
        Engine.Step(Frame);
        Assert.Null(Find<laserWall>());
        Play(3.1f);
        Assert.NotNull(Find<laserWall>());
        Assert.NotSame(wall, Find<laserWall>());
    }

    [Fact]
    public void TurretSwitchStopsAndRestartsTheTurret()
    {
        Load("Level 2");
        var turret = Find<TurretButton>();
        Engine.Touch(Ship, turret.gameObject);
        // E switches the turret off, and two seconds pass with no laser. A second E turns it back
        // on, and a laser appears on the very next step rather than after the start delay.
        Key(KeyCode.E);
        Assert.False(turret.GetComponent<EnemyShoot>().fireEnabled);
        Play(2);
        Assert.Equal(0, Count("Laser", "Laser"));
        Key(KeyCode.E);
        Assert.True(turret.active && turret.GetComponent<EnemyShoot>().fireEnabled);
        Engine.Step(Frame);
        Assert.Equal(1, Count("Laser", "Laser"));
    }

    [Fact]
    public void KeyOpensTheMasterDoor()
    {
        Load("Level 2");
        // The key is read before it is touched. Touching it with the ship removes both the key and
        // the master door one step later.
        var key = Find<MasterDoorScript>().key;
        Engine.Step(Frame);
        Assert.NotNull(Find<MasterDoorScript>());
        Engine.Touch(Ship, key);
        Engine.Step(Frame);
        Assert.Null(Find<KeyScript>());
        Assert.Null(Find<MasterDoorScript>());
    }

    [Fact]
    public void BossAimsFiresAndDiesPhaseByPhase()
    {
        Load("Level 2");
        var boss = Find<BossScript>();
        var shoot = Ship.GetComponent<PlayerShoot>();
        Play(1);
        // The boss points up until the ship touches its trigger, then turns to face down. About
        // 1.1 s later one Boss Laser has been fired downward at about 10 units a second.
        Near(1, boss.transform.up.y);
        Engine.Touch(Ship, Find<bossTrigger>().gameObject);
        Engine.Step(Frame);
        Near(-1, boss.transform.up.y);
        Assert.Equal(0, Count("Laser", "Boss Laser"));
        Play(1.1f);
        Assert.Equal(1, Count("Laser", "Boss Laser"));
        var laser = GameObject.FindGameObjectsWithTag("Laser").Single(o => o.name == "Boss Laser(Clone)");
        Near(-10, laser.GetComponent<Rigidbody2D>().velocity.y);

        Engine.Touch(Ship, boss.gameObject);
        // Touching the boss with the ship leaves it at 4 lives.
        Assert.Equal(4, boss.bossLives);
        // Each rocket hit moves the boss to the next (LaserDelay, LaserForce) pair in this list.
        var phases = new[] { (2f, 15f), (1f, 20f), (0.5f, 25f) };
        foreach (var (delay, force) in phases)
        {
            // Setting the slider to 1 skips the recharge wait so a rocket fires at once.
            shoot.ionSlider.value = 1;
            Key(KeyCode.Space);
            var rocket = Find<RocketScript>().gameObject;
            Engine.Touch(rocket, boss.gameObject);
            // The rocket is still there 3 steps after the hit and gone 6 steps later.
            Play(0.05f);
            Assert.Equal((delay, force), (boss.LaserDelay, boss.LaserForce));
            Assert.NotNull(Find<RocketScript>());
            Play(0.1f);
            Assert.Null(Find<RocketScript>());
        }
        // The last two rockets hit together. In one step the boss is marked dead, its particles
        // play and nothing tagged Boss remains. On the next step the power flux room door is gone.
        shoot.ionSlider.value = 1;
        Key(KeyCode.Space);
        shoot.ionSlider.value = 1;
        Key(KeyCode.Space);
        foreach (var rocket in GameObject.FindGameObjectsWithTag("Player Bullet")) Engine.Touch(rocket, boss.gameObject);
        Engine.Step(Frame);
        Assert.True(boss.bossDead);
        Assert.True(boss.particles.GetComponent<ParticleSystem>().isPlaying);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Boss"));
        Engine.Step(Frame);
        Assert.Null(Find<PowerFluxRoomDoor>());
    }

    [Fact]
    public void SlowMotionDrainsTheSliderAndEndsOnQOrWhenEmpty()
    {
        Load("Level 1");
        var slowmotion = Find<Slowmotion>();
        var slider = slowmotion.slowmoSlider;
        // Q sets Time.timeScale to the component's own timeScale. Half a second of steps drains
        // the slider from 1 to about 0.94. A second Q brings time back to 1, and the slider then
        // refills.
        Key(KeyCode.Q);
        Assert.Equal(slowmotion.timeScale, Time.timeScale);
        Play(0.5f);
        Near(0.94f, slider.value);
        Key(KeyCode.Q);
        Assert.Equal(1, Time.timeScale);
        var drained = slider.value;
        Play(0.5f);
        Assert.True(slider.value > drained);

        Key(KeyCode.Q);
        // At 0.003 the first step still runs at 0.5. The next step leaves the slider at exactly 0
        // and time at 1, and the slider's clamp keeps it from going negative.
        slider.value = 0.003f;
        Engine.Step(Frame);
        Assert.Equal(0.5f, Time.timeScale);
        Engine.Step(Frame);
        Assert.Equal((1f, 0f), (Time.timeScale, slider.value));

        // With chargeSpeed 2, one 0.5 s step from an empty slider gives 0.06. With drainSpeed
        // 0.25, the Q frame and another 0.5 s step take it to 0.047, both to three places.
        slowmotion.chargeSpeed = 2;
        Engine.Step(0.5f);
        Assert.Equal(0.06, slider.value, 3);
        slowmotion.drainSpeed = 0.25f;
        Key(KeyCode.Q);
        Engine.Step(0.5f);
        Assert.Equal(0.047, slider.value, 3);

        // With hasSlowMotion off, Q leaves time at 1.
        slowmotion.hasSlowMotion = false;
        Key(KeyCode.Q);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CutsceneShowsAfterItsDelayFreezesTimeAndClosesOnE()
    {
        Load("Level 2");
        var cutscene = Find<Cutscene>();
        // The cutscene does not show on the first frame but does within 0.1 s, and it freezes time
        // at 0. E still works while time is frozen: it hides the cutscene and sets time back to 1.
        cutscene.activateCutscene = true;
        Engine.Step(Frame);
        Assert.False(cutscene.cutscene.activeSelf);
        Play(0.1f);
        Assert.True(cutscene.cutscene.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Key(KeyCode.E);
        Assert.False(cutscene.cutscene.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void FluxStabilizerShowsTheCutsceneThenTheWinTrigger()
    {
        Load("Level 2");
        var stabilizer = Find<FluxStabilizerObject>();
        // The contact acts without a step. The sprite's alpha drops to 0 and the cutscene shows,
        // while the win trigger stays hidden until E and half a second more.
        Engine.Touch(Ship, stabilizer.gameObject);
        Assert.Equal(0, stabilizer.GetComponent<SpriteRenderer>().color.a);
        Assert.True(stabilizer.GetComponent<Cutscene>().cutscene.activeSelf);
        Assert.False(stabilizer.winTrigger.activeSelf);
        Key(KeyCode.E);
        Play(0.5f);
        Assert.True(stabilizer.winTrigger.activeSelf);
        Assert.Equal(0, Time.timeScale);

        var menu = stabilizer.winTrigger.GetComponent<WinTrigger>().winMenuUI;
        // A door touching the win trigger does not open the menu. The ship does, which also sets
        // the static LevelWinPause and keeps time at 0.
        Engine.Touch(Find<DoorScript>().gameObject, stabilizer.winTrigger);
        Assert.False(menu.activeSelf);
        Engine.Touch(Ship, stabilizer.winTrigger);
        Assert.True(menu.activeSelf && WinTrigger.LevelWinPause);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void EscapePausesAndResumesAndASceneStartRunsTime()
    {
        Load("Level 1");
        var pause = Find<PauseMenu>();
        // Escape toggles the pause. Resume called directly from the paused state also sets time
        // back to 1.
        Key(KeyCode.Escape);
        Assert.True(PauseMenu.GamePaused && pause.pauseMenuUI.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Key(KeyCode.Escape);
        Assert.False(PauseMenu.GamePaused || pause.pauseMenuUI.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Key(KeyCode.Escape);
        pause.Resume();
        Assert.Equal(1, Time.timeScale);

        // The game is paused, and loading another scene starts it with time at 1.
        Key(KeyCode.Escape);
        Load("Level 2");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SceneLoaderSavesLevelsOnlyAndLoadsAndQuitsAsNamed()
    {
        // Menu and Lose save nothing. Level 1 saves its build index 2.
        Load("Menu");
        Load("Lose");
        Assert.Equal(-1, PlayerPrefs.GetInt("SavedScene", -1));
        Load("Level 1");
        Assert.Equal(2, PlayerPrefs.GetInt("SavedScene"));

        // LevelManager needs both steps before Level 2, build index 3, is active and saved.
        Find<SceneLoader>().LevelManager("Level 2");
        Engine.Step(Frame);
        Engine.Step(Frame);
        Assert.Equal((3, 3), (SceneManager.GetActiveScene().buildIndex, PlayerPrefs.GetInt("SavedScene")));
        PlayerPrefs.DeleteAll();
        // LoadMenu saves nothing, while SaveAndLoadMenu saves the current level.
        Find<SceneLoader>().LoadMenu();
        Engine.Step(Frame);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Equal(-1, PlayerPrefs.GetInt("SavedScene", -1));

        Load("Level 2");
        PlayerPrefs.DeleteAll();
        Find<SceneLoader>().SaveAndLoadMenu();
        Engine.Step(Frame);
        Assert.Equal(("Menu", 3), (SceneManager.GetActiveScene().name, PlayerPrefs.GetInt("SavedScene")));

        Load("Level 2");
        PlayerPrefs.DeleteAll();
        Find<SceneLoader>().QuitGame();
        Assert.True(Engine.quitting);
        Assert.Equal(-1, PlayerPrefs.GetInt("SavedScene", -1));
        // The flag is cleared so the next check shows that SaveAndQuit sets it again as well as
        // saving 3.
        Engine.quitting = false;
        Find<SceneLoader>().SaveAndQuit();
        Assert.True(Engine.quitting);
        Assert.Equal(3, PlayerPrefs.GetInt("SavedScene"));
    }

    [Fact]
    public void ContinueLoadsTheSaveOfAnEarlierRunAndNewGameStartsLevel1()
    {
        Load("Menu");
        var menu = Find<ContinueandNewGame>();
        // With no save, ContinueGame stays on the same menu. NewGame loads Level 1.
        menu.ContinueGame();
        Engine.Step(Frame);
        Assert.Same(menu, Find<ContinueandNewGame>());
        menu.NewGame();
        Engine.Step(Frame);
        Assert.Equal("Level 1", SceneManager.GetActiveScene().name);

        Load("Level 2");
        // Loading Level 2 saves 3. Engine.Reset and Levels.Register then start a fresh run while
        // PlayerPrefs keep that save, so ContinueGame loads Level 2.
        Engine.Reset();
        Levels.Register();
        Load("Menu");
        Find<ContinueandNewGame>().ContinueGame();
        Engine.Step(Frame);
        Assert.Equal("Level 2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MusicOutlivesASceneLoadAndStaysOne()
    {
        Load("Menu");
        // The music object from Menu is still the one object tagged Music after Level 1 loads.
        var music = GameObject.FindGameObjectsWithTag("Music").Single();
        Load("Level 1");
        Assert.Same(music, GameObject.FindGameObjectsWithTag("Music").Single());
    }
}
