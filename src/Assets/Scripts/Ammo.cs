/*
 * Pickup that, when the object named Player enters its trigger, plays a pickup sound at low
 * volume, zeroes every Movement cooldown slot so all directions can fire, and removes itself.
 */
using UnityEngine;
[System.Serializable]
public class Ammo : MonoBehaviour {
	public AudioClip pickupSound;
    public void Start () {
		pickupSound = (AudioClip) Resources.Load ("Ammo_Pick_Sound");
	}
    public void OnTriggerEnter (Collider other) {
        if ( other.gameObject.name == "Player" ){
			GameObject.Find("Player").GetComponent<AudioSource>().volume = 0.2f;
			GameObject.Find("Player").GetComponent<AudioSource>().PlayOneShot(pickupSound);
            GameObject.Find("Player").GetComponent<Movement>().Ammo = new UnityScript.Lang.Array(new object[] {0,0,0,0,0,0});
            Destroy(gameObject);
        }
    }
} //class Ammo
