using UnityScript.Lang;

[System.Serializable]
public class LaserShooter : UnityEngine.MonoBehaviour
{
    public UnityEngine.Mesh mesh;
    public Array colours;
    public LaserShooter()
    {
        this.colours = new Array(new object[]
                {
                        new UnityEngine.Vector4(1, 0, 0, 1),
                        new UnityEngine.Vector4(1, 0, 1, 1),
                        new UnityEngine.Vector4(0, 1, 0, 1),
                        new UnityEngine.Vector4(1, 1, 0, 1),
                        new UnityEngine.Vector4(0, 0, 1, 1),
                        new UnityEngine.Vector4(0, 1, 1, 1)
                    });
    }
    public virtual void Start()
    {
        this.mesh = (UnityEngine.Mesh)UnityEngine.Resources.Load("Models/bullet", typeof(UnityEngine.Mesh));
    }
    public virtual void Update()
    {
    }
    public virtual void Shoot(int i, float x, float z, int direction)
    {
        int current = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(UnityEngine.GameObject.Find("Cube").GetComponent<Rotation>().currentRotation[i - 1]);
        UnityEngine.GameObject gameObject = new UnityEngine.GameObject("Laser", typeof(UnityEngine.CapsuleCollider), typeof(UnityEngine.MeshFilter), typeof(UnityEngine.MeshRenderer), typeof(UnityEngine.Rigidbody), typeof(UnityEngine.Light));
        UnityEngine.Vector4 colour = (UnityEngine.Vector4)this.colours[current - 1];
        if (colour == new UnityEngine.Vector4(1, 0, 0, 1))
            UnityEngine.GameObject.Find("RedSide").GetComponent<ColourController>().makeDark();
        else if (colour == new UnityEngine.Vector4(1, 0, 1, 1))
            UnityEngine.GameObject.Find("PinkSide").GetComponent<ColourController>().makeDark();
        else if (colour == new UnityEngine.Vector4(0, 1, 0, 1))
            UnityEngine.GameObject.Find("GreenSide").GetComponent<ColourController>().makeDark();
        else if (colour == new UnityEngine.Vector4(1, 1, 0, 1))
            UnityEngine.GameObject.Find("YellowSide").GetComponent<ColourController>().makeDark();
        else if (colour == new UnityEngine.Vector4(0, 0, 1, 1))
            UnityEngine.GameObject.Find("BlueSide").GetComponent<ColourController>().makeDark();
        else if (colour == new UnityEngine.Vector4(0, 1, 1, 1))
            UnityEngine.GameObject.Find("CyanSide").GetComponent<ColourController>().makeDark();
        gameObject.GetComponent<UnityEngine.CapsuleCollider>().height = (float)1.5;
        gameObject.GetComponent<UnityEngine.CapsuleCollider>().radius = (float)0.05;
        gameObject.GetComponent<UnityEngine.CapsuleCollider>().direction = 1;
        gameObject.GetComponent<UnityEngine.CapsuleCollider>().isTrigger = false;
        gameObject.transform.position = UnityEngine.GameObject.Find("Player").transform.position + new UnityEngine.Vector3(0, 0, 0);
        gameObject.GetComponent<UnityEngine.Rigidbody>().useGravity = false;
        gameObject.GetComponent<UnityEngine.Light>().color = colour;
        gameObject.GetComponent<UnityEngine.Light>().type = UnityEngine.LightType.Point;
        gameObject.GetComponent<UnityEngine.Light>().intensity = 1;
        gameObject.GetComponent<UnityEngine.Light>().range = 20;
        gameObject.GetComponent<UnityEngine.MeshFilter>().mesh = this.mesh;
        gameObject.GetComponent<UnityEngine.MeshRenderer>().material = (UnityEngine.Material)UnityEngine.Resources.Load(Boo.Lang.Runtime.RuntimeServices.op_Addition("Materials/Ammo", current.ToString()));
        gameObject.GetComponent<UnityEngine.Rigidbody>().velocity = new UnityEngine.Vector3(x, 0, z);
        gameObject.AddComponent(typeof(BulletKill));
        gameObject.transform.Rotate(0, 90 * UnityEngine.Mathf.Abs(direction), 0);
        UnityEngine.AudioClip audioClip = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Laser_Shoot_Sound");
        UnityEngine.GameObject.Find("Player").GetComponent<UnityEngine.AudioSource>().volume = (float)0.2;
        UnityEngine.GameObject.Find("Player").GetComponent<UnityEngine.AudioSource>().PlayOneShot(audioClip);
    }
}
