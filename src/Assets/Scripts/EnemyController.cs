/*
 * Basic enemy that dies to one laser hit, playing a pop sound through the object named Cube, and
 * kills the player on contact. TakeTurn steps it one unit per player move, using the position that
 * Update recorded.
 */
using UnityEngine;
[System.Serializable]
public class EnemyController : MonoBehaviour {
	public Vector3 currentPosition;
	public int health;
    public Mesh mesh;
	public void Start () {
		health = 1;
		mesh = Resources.Load("Assets/Enemy") as Mesh;
	}
	public void Update () {currentPosition = this.transform.position;}
	public void OnTriggerEnter (Collider other) {
        if ( other.gameObject.name == "Laser" ){
            health -= 1;
            Destroy(other.gameObject);
            if (health == 0){
                    // Destroy takes effect at the end of the frame, so the sound lines after it
                    // still run.
                    Destroy(gameObject);
                    AudioClip popSound = (AudioClip) Resources.Load("Enemy_Pop_Sound");
                    GameObject.Find("Cube").GetComponent<AudioSource>().PlayOneShot(popSound);
                }
        };
        if ( other.gameObject.name == "Player" ){
            Destroy(other.gameObject);
        };
	}
	/// <summary>
	/// Same rule as the ammo enemy: step along x when the x offset from the player is smaller,
	/// otherwise along z, in the sign of that offset.
	/// </summary>
	public void TakeTurn () {
		Vector3 playerPos = GameObject.Find( "Player" ).transform.position;
		Vector3 direction = DirectionVector(currentPosition, playerPos);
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
} //class EnemyController
