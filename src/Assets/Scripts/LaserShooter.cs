/*
 * Spawns a coloured projectile at the player's position. Shoot reads the colour slot that the
 * cube's Rotation component reports for one face and darkens the matching coloured side. It then
 * builds a new physics object carrying the bullet mesh loaded in Start, a point light and material
 * of that colour, a fixed velocity and a BulletKill component. The colour table is indexed by the
 * slot value, so values in Rotation.currentRotation must stay between 1 and 6.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class LaserShooter : MonoBehaviour
{
    public Mesh mesh;
    /// <summary>
    /// Six RGBA colours; entry n-1 belongs to slot value n, and that value also picks which side
    /// object Shoot darkens.
    /// </summary>
    public Array colours;
    public LaserShooter()
    {
        colours = new Array(new object[]
                {
                        new Vector4(1, 0, 0, 1),
                        new Vector4(1, 0, 1, 1),
                        new Vector4(0, 1, 0, 1),
                        new Vector4(1, 1, 0, 1),
                        new Vector4(0, 0, 1, 1),
                        new Vector4(0, 1, 1, 1)
                    });
    }
    public virtual void Start()
    {
        mesh = (Mesh)Resources.Load("Models/bullet", typeof(Mesh));
    }
    public virtual void Update()
    {
    }
    /// <summary>
    /// i is a 1-based position in currentRotation, and x and z form the horizontal velocity. The
    /// object is turned 90 degrees about Y times the absolute value of direction, so 0 leaves it
    /// unturned and 1 or -1 give a quarter turn.
    /// </summary>
    public virtual void Shoot(int i, float x, float z, int direction)
    {
        int current = RuntimeServices.UnboxInt32(GameObject.Find("Cube").GetComponent<Rotation>().currentRotation[i - 1]);
        GameObject laser = new GameObject("Laser", typeof(CapsuleCollider), typeof(MeshFilter), typeof(MeshRenderer), typeof(Rigidbody), typeof(Light));
        // A slot value of 3, for example, selects colours[2] (pure green), which darkens GreenSide
        // and loads Materials/Ammo3.
        Vector4 colour = (Vector4)colours[current - 1];
        if (colour == new Vector4(1, 0, 0, 1))
            GameObject.Find("RedSide").GetComponent<ColourController>().makeDark();
        else if (colour == new Vector4(1, 0, 1, 1))
            GameObject.Find("PinkSide").GetComponent<ColourController>().makeDark();
        else if (colour == new Vector4(0, 1, 0, 1))
            GameObject.Find("GreenSide").GetComponent<ColourController>().makeDark();
        else if (colour == new Vector4(1, 1, 0, 1))
            GameObject.Find("YellowSide").GetComponent<ColourController>().makeDark();
        else if (colour == new Vector4(0, 0, 1, 1))
            GameObject.Find("BlueSide").GetComponent<ColourController>().makeDark();
        else if (colour == new Vector4(0, 1, 1, 1))
            GameObject.Find("CyanSide").GetComponent<ColourController>().makeDark();
        laser.GetComponent<CapsuleCollider>().height = 1.5f;
        laser.GetComponent<CapsuleCollider>().radius = 0.05f;
        laser.GetComponent<CapsuleCollider>().direction = 1;
        laser.GetComponent<CapsuleCollider>().isTrigger = false;
        laser.transform.position = GameObject.Find("Player").transform.position;
        laser.GetComponent<Rigidbody>().useGravity = false;
        laser.GetComponent<Light>().color = colour;
        laser.GetComponent<Light>().type = LightType.Point;
        laser.GetComponent<Light>().intensity = 1;
        laser.GetComponent<Light>().range = 20;
        laser.GetComponent<MeshFilter>().mesh = mesh;
        laser.GetComponent<MeshRenderer>().material = (Material)Resources.Load("Materials/Ammo" + current);
        laser.GetComponent<Rigidbody>().velocity = new Vector3(x, 0, z);
        laser.AddComponent(typeof(BulletKill));
        laser.transform.Rotate(0, 90 * Mathf.Abs(direction), 0);
        AudioClip audioClip = (AudioClip)Resources.Load("Laser_Shoot_Sound");
        GameObject.Find("Player").GetComponent<AudioSource>().volume = 0.2f;
        GameObject.Find("Player").GetComponent<AudioSource>().PlayOneShot(audioClip);
    }
}
