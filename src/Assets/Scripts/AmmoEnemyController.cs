/*
 * Enemy that dies to a single laser hit and leaves behind a glowing ammo pickup, and that kills
 * the player on contact. Update records its position each frame. TakeTurn, called once per player
 * move, uses that recorded position to step one unit along one axis, based on its offset from the
 * player.
 */
using UnityEngine;
[System.Serializable]
public class AmmoEnemyController : MonoBehaviour {
    public Vector3 currentPosition;
    public int health;
    public Mesh mesh;
    public void Start () {
        // One laser hit brings health to 0 and triggers the drop below.
        health = 1;
        mesh = (Mesh) Resources.Load("Models/bullet", typeof(Mesh));
    }
    public void Update () {currentPosition = this.transform.position;}
    public void OnTriggerEnter (Collider other) {
        if ( other.gameObject.name == "Laser" ){
            health -= 1;
            Destroy(other.gameObject);
            if (health == 0){
                // The pickup is built from scratch: a trigger sphere whose Rigidbody has gravity
                // off so it does not fall, the mesh loaded in Start, a light, and an Ammo
                // component that handles collection.
                GameObject clone = new GameObject("AmmoPack", typeof(SphereCollider), typeof(MeshFilter), typeof(MeshRenderer), typeof(Rigidbody), typeof(Light), typeof(Ammo));
                 
                clone.GetComponent<SphereCollider>().radius = 0.25f;
                clone.transform.position = GameObject.Find("AmmoEnemy").transform.position;
                clone.GetComponent<SphereCollider>().isTrigger = true;
                clone.GetComponent<Rigidbody>().useGravity = false;
                clone.GetComponent<Light>().color = new Vector4(1f,1f,1f,0.5f);
                clone.GetComponent<Light>().type = LightType.Directional;
                clone.GetComponent<Light>().intensity = 2f;
                clone.GetComponent<Light>().range = 1f;
                clone.GetComponent<Light>().transform.rotation = Quaternion.Euler(new Vector3(90,0,0));
                
                clone.GetComponent<MeshFilter>().mesh = mesh;
                clone.GetComponent<MeshRenderer>().material = (Material) Resources.Load("Materials/Ammo");
                Destroy(gameObject);
            }
        }
        if ( other.gameObject.name == "Player" ){
            Destroy(other.gameObject);
        }
    }
    public void TakeTurn () {
        Vector3 playerPos = GameObject.Find( "Player" ).transform.position;
        Vector3 direction = DirectionVector(currentPosition, playerPos);
        // Example: an offset of (3,0,5) moves along x because 3 < 5, and since 3 >= 0 the step is
        // +1 x; a tie such as (2,0,2) skips this block and steps along z instead.
        if (Mathf.Abs(direction[0]) < Mathf.Abs(direction[2])){
            if (direction[0] >= 0){
                transform.position = transform.position + Vector3.right;
            }
            if (direction[0] <= 0){
                transform.position = transform.position + Vector3.left;
            }
        } 
        if (Mathf.Abs(direction[2]) <= Mathf.Abs(direction[0])){
            if (direction[2] >= 0){
                transform.position = transform.position + Vector3.forward;
            }
            if (direction[2] <= 0){
                transform.position = transform.position + Vector3.back;
            }
        }
    }
    public Vector3 DirectionVector (Vector3 vector1, Vector3 vector2) {
        return vector1 - vector2;
    }
} //class AmmoEnemyController
