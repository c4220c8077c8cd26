// The jobs of ../shared/JOBS.md, played on the example's board by pressing keys as a player does.
// The board: the Player at (0, 0), the AmmoEnemy at (2, 0), the Enemy at (-3, 0), the StatonaryEnemy at
// (-4, 0) and the Wall at (-1, 1); "left" fires +x and rolls -x, "up" fires -z and rolls +z.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each fact, so every test begins on a freshly built board:
    /// Game.Start clears Loop's objects, waiting coroutines, touching pairs and clock, then runs
    /// one frame.
    /// </summary>
    public GameTests()
    {
        Game.Start();
    }

    /// <summary>
    /// Each key is held down for one frame, and then frames with no key run up to 2.5 s; at 60
    /// frames a second that is 150 frames per key.
    /// </summary>
    static void Press(params string[] keys)
    {
        foreach (string key in keys)
            Game.Press(key);
    }

    /// <summary>
    /// Runs frames with no key down, each one 1/60 s of Loop's clock.
    /// </summary>
    static void Frames(int count)
    {
        for (int frame = 0; frame < count; frame++)
            Loop.Frame();
    }

    static T Get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// Each entry is unboxed with a cast to int, which throws InvalidCastException if the script
    /// stored it as another type, a double for example.
    /// </summary>
    static int[] Six(UnityScript.Lang.Array values)
    {
        return Enumerable.Range(0, 6).Select(i => (int)values[i]).ToArray();
    }

    /// <summary>
    /// Reads the AudioSource's record without emptying it, unlike Game.Describe, so the names add
    /// up from the start of the test.
    /// </summary>
    static List<string> Played(string name)
    {
        return Get<AudioSource>(name).played.Select(clip => clip.name).ToList();
    }

    /// <summary>
    /// Compares each of x, y and z within 1e-4 of the expected value, so float rounding does not
    /// fail a test.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(new[] { expected.x, expected.y, expected.z }, new[] { actual.x, actual.y, actual.z }, (a, b) => System.Math.Abs(a - b) < 1e-4);
    }

    [Fact]
    public void TitleLevelSelectAndPlay()
    {
        CameraControl camera = Get<CameraControl>("Main Camera");
        Press("space");
        Assert.Equal(1, camera.currentLevel);
        Near(camera.level1Pos, camera.transform.position);
        Press("right");
        Assert.Equal(2, camera.currentLevel);
        Near(camera.level2Pos, camera.transform.position);
        Press("left", "return");
        Assert.Equal(1, camera.currentLevel);
        Assert.True(camera.playInputAvailable);
        Near(camera.level1Pos - new Vector3(0, 10, 0), camera.transform.position);
        Press("escape");
        Assert.False(camera.playInputAvailable);
        Assert.True(camera.navInputAvailable);
    }

    [Fact]
    public void ShootFiresALaserInTheColourOfTheFaceOnThatSide()
    {
        Press("space", "return", "left");
        // Loop.Frame holds the key for this one frame only and no more frames follow, so the
        // checks below see the state right after that single frame.
        Loop.Frame("left");
        GameObject laser = GameObject.Find("Laser");
        Assert.Equal("Ammo3", laser.GetComponent<MeshRenderer>().material.name);
        Assert.True(laser.GetComponent<Light>().color == new Vector4(0, 1, 0, 1));
        // 20 units a second is 1/3 of a unit in each 1/60 s step that Loop gives a rigidbody.
        Near(new Vector3(20, 0, 0), laser.GetComponent<Rigidbody>().velocity);
        Assert.Equal(new[] { "Laser_Shoot_Sound", "Laser_Shoot_Sound" }, Played("Player"));
        Assert.All(Enumerable.Range(1, 4), tile => Assert.Equal("No Name", Get<MeshRenderer>("Green" + tile).material.name));
        Assert.Equal(0, Get<Light>("GreenLight").intensity);
        Assert.Equal(1, Get<Light>("RedLight").intensity);
    }

    [Fact]
    public void EveryMoveCountsEachSideDown()
    {
        Press("space", "return", "left");
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 3 }, Six(Get<Movement>("Player").Ammo));
        Press("down");
        Assert.Equal(new[] { 2, 0, 0, 0, 0, 3 }, Six(Get<Movement>("Player").Ammo));
        Press("left", "left");
        Assert.Equal(new[] { 0, 0, 1, 2, 0, 3 }, Six(Get<Movement>("Player").Ammo));
    }

    [Fact]
    public void RollMovesTheCubeOneSquareAndTurnsItsFaces()
    {
        Press("space", "return", "left");
        Near(new Vector3(-1, 0, 0), GameObject.Find("Player").transform.position);
        Assert.Equal(new[] { 1, 3, 4, 6, 5, 2 }, Six(Get<Rotation>("Cube").currentRotation));
        Quaternion turned = GameObject.Find("GameObject").transform.rotation;
        Assert.Equal(System.Math.Sqrt(0.5), turned.z, 4);
        Assert.Equal(System.Math.Sqrt(0.5), turned.w, 4);
        Assert.Equal(new[] { "Thud_Sound" }, Played("Cube"));
    }

    [Fact]
    public void WallRefusesTheRollAndAReloadingSideDoesNotFire()
    {
        // The Wall at (-1, 1) is the only collider that Game.Place makes solid, so it is the only
        // one Physics.Raycast can report; the Player and the enemies are triggers.
        Press("space", "return", "left", "up");
        Near(new Vector3(-1, 0, 0), GameObject.Find("Player").transform.position);
        Assert.Equal(new[] { 1, 3, 4, 6, 5, 2 }, Six(Get<Rotation>("Cube").currentRotation));
        Assert.Equal(new[] { 3, 0, 0, 0, 0, 2 }, Six(Get<Movement>("Player").Ammo));
        Assert.Equal(0, Get<Light>("RedLight").intensity);
        Assert.Single(Played("Cube"));
        Loop.Frame("up");
        Assert.Null(GameObject.Find("Laser"));
        Assert.Equal(new[] { 3, 0, 0, 0, 0, 2 }, Six(Get<Movement>("Player").Ammo));
        // Played keeps every name since Game.Start, so an unchanged count shows that the refused
        // shot made no sound.
        Assert.Equal(2, Played("Player").Count);
    }

    [Fact]
    public void MovingEnemiesStepAfterEveryMoveEvenWithTheEnemyGone()
    {
        Press("space", "return", "up");
        Near(new Vector3(-3, 0, -1), GameObject.Find("Enemy").transform.position);
        Near(new Vector3(2, 0, -1), GameObject.Find("AmmoEnemy").transform.position);
        Near(new Vector3(-4, 0, 0), GameObject.Find("StatonaryEnemy").transform.position);
        // Rebuilds the board and resets the clock in the middle of the test, so the second half
        // starts again from the first positions.
        Game.Start();
        Press("space", "return", "right", "up");
        Assert.Null(GameObject.Find("Enemy"));
        Near(new Vector3(2, 0, -1), GameObject.Find("AmmoEnemy").transform.position);
        Assert.Equal(new[] { 0, 0, 0, 0, 2, 3 }, Six(Get<Movement>("Player").Ammo));
    }

    [Fact]
    public void LaserHitsEnemies()
    {
        Press("space", "return");
        Loop.Frame("right");
        Frames(10);
        Assert.Null(GameObject.Find("Enemy"));
        Assert.Null(GameObject.Find("Laser"));
        Assert.Contains("Enemy_Pop_Sound", Played("Cube"));
        // 150 keyless frames wait 2.5 s, the same span Press gives each key, before the next shot.
        Frames(150);
        Loop.Frame("left");
        Frames(2);
        Assert.Null(GameObject.Find("AmmoEnemy"));
        Assert.Null(GameObject.Find("Laser"));
        Near(new Vector3(2, 0, 0), GameObject.Find("AmmoPack").transform.position);
    }

    [Fact]
    public void RollingOntoTheAmmoPackLoadsEverySide()
    {
        Press("space", "return", "left", "right", "right");
        // new int[6] is six zeros, so this checks that some side still holds ammo before the roll
        // onto the pack.
        Assert.NotEqual(new int[6], Six(Get<Movement>("Player").Ammo));
        Press("right");
        Assert.Equal(new int[6], Six(Get<Movement>("Player").Ammo));
        Assert.Null(GameObject.Find("AmmoPack"));
        Assert.Contains("Ammo_Pick_Sound", Played("Player"));
    }

    [Fact]
    public void EitherEnemyDestroysThePlayerItReaches()
    {
        Press("space", "return", "right", "right");
        Assert.Null(GameObject.Find("Player"));
        // Game.Start between the two halves sets up the original board again, so each enemy is met
        // from the starting positions.
        Game.Start();
        Press("space", "return", "left", "left", "left");
        Assert.Null(GameObject.Find("Player"));
    }

    [Fact]
    public void LaserIsGoneWhenItHitsTheWallOrAfter90Frames()
    {
        Press("space", "return", "left");
        Loop.Frame("down");
        Assert.NotNull(GameObject.Find("Laser"));
        Frames(1);
        Assert.Null(GameObject.Find("Laser"));
        // 150 keyless frames put 2.5 s between the shots; the 90 frames and then the 1 frame that
        // follow show the laser lasting exactly 90 frames, 1.5 s, after its firing frame.
        Frames(150);
        Loop.Frame("left");
        Frames(90);
        Assert.NotNull(GameObject.Find("Laser"));
        Frames(1);
        Assert.Null(GameObject.Find("Laser"));
    }

    [Fact]
    public void MoveWithTheBoardClearGoesOnToTheNextLevelOnce()
    {
        CameraControl camera = Get<CameraControl>("Main Camera");
        Press("space", "return", "left", "right", "right");
        Assert.Equal(1, camera.currentLevel);
        Press("right");
        // Frames(300) adds 5 s of the clock after the 2.5 s that Press runs.
        Frames(300);
        Assert.Equal(2, camera.currentLevel);
        Near(camera.level2Pos, camera.transform.position);
        Assert.False(camera.playInputAvailable);
        Assert.True(camera.navInputAvailable);
    }
}
