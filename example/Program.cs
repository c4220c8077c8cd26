// The start: it does Unity's part for the scripts. It builds the scene that they look up by name, runs
// one frame, then for each key name read from standard input (one a line) presses that key for one frame,
// runs 2.5 s of the clock and prints one line of what there is to see.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Game
{
    static readonly string[] colours = { "Red", "Pink", "Green", "Yellow", "Blue", "Cyan" };

    // The board, on the unit grid with x to the right and z forward: the Player at (0, 0), the AmmoEnemy
    // at (2, 0), the Enemy at (-3, 0), the StatonaryEnemy at (-4, 0) and the Wall at (-1, 1).
    public static void Start()
    {
        Loop.Clear();
        new GameObject("Main Camera", typeof(CameraControl)).transform.position = new Vector3(-20, 215, 24);
        new GameObject("Cube", typeof(Rotation), typeof(AudioSource));
        new GameObject("GameObject");
        Place("Player", 0, 0, true, typeof(Movement), typeof(LaserShooter), typeof(AudioSource), typeof(Rigidbody));
        foreach (string colour in colours)
        {
            new GameObject(colour + "Side", typeof(ColourController)).GetComponent<ColourController>().color = colour;
            for (int tile = 1; tile <= 4; tile++)
                new GameObject(colour + tile, typeof(MeshRenderer));
            new GameObject(colour + "Light", typeof(Light));
        }
        Place("Enemy", -3, 0, true, typeof(EnemyController));
        Place("AmmoEnemy", 2, 0, true, typeof(AmmoEnemyController));
        Place("StatonaryEnemy", -4, 0, true, typeof(EnemyController));
        Place("Wall", -1, 1, false);
        Loop.Frame();
    }

    static void Place(string name, float x, float z, bool isTrigger, params System.Type[] components)
    {
        GameObject thing = new GameObject(name, components.Append(typeof(SphereCollider)).ToArray());
        thing.transform.position = new Vector3(x, 0, z);
        thing.GetComponent<SphereCollider>().isTrigger = isTrigger;
    }

    public static void Press(string key)
    {
        Loop.Frame(key);
        for (int frame = 1; frame < 2.5 * Loop.framesPerSecond; frame++)
            Loop.Frame();
    }

    public static string Describe()
    {
        CameraControl camera = GameObject.Find("Main Camera").GetComponent<CameraControl>();
        GameObject player = GameObject.Find("Player");
        List<string> parts = new List<string>
        {
            "level " + camera.currentLevel,
            "camera " + Show(camera.transform.position),
            "play " + (camera.playInputAvailable ? "on" : "off"),
            "faces " + Six(GameObject.Find("Cube").GetComponent<Rotation>().currentRotation),
        };
        parts.Add(player == null ? "Player gone" : "Player " + Show(player.transform.position) + " ammo " + Six(player.GetComponent<Movement>().Ammo));
        foreach (GameObject thing in Present("Enemy", "AmmoEnemy", "StatonaryEnemy", "AmmoPack", "Laser"))
            parts.Add(thing.name + " " + Show(thing.transform.position));
        parts.Add("dark " + string.Join(" ", colours.Where(c => GameObject.Find(c + "Light").GetComponent<Light>().intensity == 0)));
        List<string> sounds = new List<string>();
        foreach (GameObject source in Present("Player", "Cube"))
        {
            sounds.AddRange(source.GetComponent<AudioSource>().played.Select(clip => clip.name));
            source.GetComponent<AudioSource>().played.Clear();
        }
        parts.Add("sounds " + string.Join(" ", sounds));
        return string.Join(", ", parts);
    }

    static IEnumerable<GameObject> Present(params string[] names)
    {
        return names.Select(GameObject.Find).Where(thing => thing != null);
    }

    static string Show(Vector3 v)
    {
        return "(" + string.Join(" ", new[] { v.x, v.y, v.z }.Select(f => (System.Math.Round(f, 2) + 0).ToString(CultureInfo.InvariantCulture))) + ")";
    }

    static string Six(UnityScript.Lang.Array values)
    {
        return string.Join(" ", Enumerable.Range(0, 6).Select(i => values[i]));
    }

    public static void Main()
    {
        Start();
        string key;
        while ((key = System.Console.ReadLine()) != null)
        {
            Press(key.Trim());
            System.Console.WriteLine(Describe());
        }
    }
}
