/*
 * Destroys a projectile on its first collision, or after 91 Update calls if it never hits
 * anything.
 */
using UnityEngine;
[System.Serializable]
public class BulletKill : MonoBehaviour {
    public int frames;
    public void Start () {}
    public void Update () {
        frames += 1;
        if (frames > 90){
            Destroy(gameObject);
        }
    }
    public void OnCollisionEnter (Collision other) {
        Destroy(gameObject);
    }
} //class BulletKill
