/*
 * Turns each arrow key press into one player move. If that direction's cooldown slot is clear and
 * the camera allows play, the player fires, the Cube may rotate, and the enemies take a turn or
 * the level is reported complete; then every cooldown ticks down. Ammo holds one integer per slot,
 * and up, left, right and down use slots 0, 1, 3 and 4. Ammo pickups reset all slots to 0.
 */
using Boo.Lang.Runtime;
using UnityEngine;
[System.Serializable]
public class Movement : MonoBehaviour {

    /// <summary>
    /// Slots hold boxed integers, so reads go through RuntimeServices for comparison and unboxing;
    /// 0 means that direction is ready.
    /// </summary>
    public UnityScript.Lang.Array Ammo;
    public int NumberOfReloadMoves;
    public int shootSpeed;
    public Movement () {
        Ammo = new UnityScript.Lang.Array(new object[] {0,0,0,0,0,0});
        NumberOfReloadMoves = 4;	// Reload every 4th move
        shootSpeed = 20;
    }

    public void Start () {}
    
	public void Update () {
		//SHOOTING
        if (Input.GetKeyDown("left")) {
			// Firing, and so the whole move, happens only when the slot is 0 and the camera has
			// enabled play; otherwise the key press does nothing.
			if (RuntimeServices.EqualityOperator(Ammo[1], 0) && GameObject.Find("Main Camera").GetComponent<CameraControl>().playInputAvailable){
				gameObject.GetComponent<LaserShooter>().Shoot(2, shootSpeed, 0, 0);
				// The slot is set to 4, Reload right after takes it to 3, and the next three moves
				// bring it to 0, so this direction can fire again on the fourth move after.
				Ammo[1] = NumberOfReloadMoves;
				// A rotation in the opposite direction starts only if nothing lies within one unit
				// on the firing side.
				if (!Physics.Raycast(transform.position, Vector3.left, 1))
					StartCoroutine(GameObject.Find("Cube").GetComponent<Rotation>().Rotate("right"));
				// StatonaryEnemy counts as a remaining enemy but is given no turn; the level
				// completes only when none of the three names is found.
				if (GameObject.Find("Enemy") != null || 
					GameObject.Find("AmmoEnemy") != null || 
					GameObject.Find("StatonaryEnemy") != null){
					GameObject.Find("Enemy")?.GetComponent<EnemyController>().TakeTurn();
					GameObject.Find("AmmoEnemy")?.GetComponent<AmmoEnemyController>().TakeTurn();
				}
				else{
					GameObject.Find("Main Camera").GetComponent<CameraControl>().LevelComplete();
				}
				Reload();
			}
		};

		if (Input.GetKeyDown("right")){
			if (RuntimeServices.EqualityOperator(Ammo[3], 0) && GameObject.Find("Main Camera").GetComponent<CameraControl>().playInputAvailable){
				gameObject.GetComponent<LaserShooter>().Shoot(4, -shootSpeed, 0, 0);
				Ammo[3] = NumberOfReloadMoves;
				if (!Physics.Raycast(transform.position, Vector3.right, 1))
					StartCoroutine(GameObject.Find("Cube").GetComponent<Rotation>().Rotate("left"));
				if (GameObject.Find("Enemy") != null || 
					GameObject.Find("AmmoEnemy") != null || 
					GameObject.Find("StatonaryEnemy") != null){
					GameObject.Find("Enemy")?.GetComponent<EnemyController>().TakeTurn();
					GameObject.Find("AmmoEnemy")?.GetComponent<AmmoEnemyController>().TakeTurn();
					}
				else{
					GameObject.Find("Main Camera").GetComponent<CameraControl>().LevelComplete();
				}
				Reload();
			}
		};
		if (Input.GetKeyDown("up")){
			if (RuntimeServices.EqualityOperator(Ammo[0], 0) && GameObject.Find("Main Camera").GetComponent<CameraControl>().playInputAvailable){
				gameObject.GetComponent<LaserShooter>().Shoot(1, 0, -shootSpeed, 1);
				Ammo[0] = NumberOfReloadMoves;
				if (!Physics.Raycast(transform.position, Vector3.forward, 1))
					StartCoroutine(GameObject.Find("Cube").GetComponent<Rotation>().Rotate("down"));
				if (GameObject.Find("Enemy") != null || 
					GameObject.Find("AmmoEnemy") != null || 
					GameObject.Find("StatonaryEnemy") != null){
					GameObject.Find("Enemy")?.GetComponent<EnemyController>().TakeTurn();
					GameObject.Find("AmmoEnemy")?.GetComponent<AmmoEnemyController>().TakeTurn();
				}
				else{
					GameObject.Find("Main Camera").GetComponent<CameraControl>().LevelComplete();
				}
				Reload();
			}
		};
		if (Input.GetKeyDown("down")){
			if (RuntimeServices.EqualityOperator(Ammo[4], 0) && GameObject.Find("Main Camera").GetComponent<CameraControl>().playInputAvailable){
				gameObject.GetComponent<LaserShooter>().Shoot(5, 0, shootSpeed, 1);
				Ammo[4] = NumberOfReloadMoves;
				if (!Physics.Raycast(transform.position, Vector3.back, 1))
					StartCoroutine(GameObject.Find("Cube").GetComponent<Rotation>().Rotate("up"));
				if (GameObject.Find("Enemy") != null || 
					GameObject.Find("AmmoEnemy") != null || 
					GameObject.Find("StatonaryEnemy") != null){
					GameObject.Find("Enemy")?.GetComponent<EnemyController>().TakeTurn();
					GameObject.Find("AmmoEnemy")?.GetComponent<AmmoEnemyController>().TakeTurn();
					}
				else{
					GameObject.Find("Main Camera").GetComponent<CameraControl>().LevelComplete();
				}
				Reload();
			}
		};
	}
    /// <summary>
    /// Counts each slot down by one per move and never below 0.
    /// </summary>
    public void Reload() {
        for (int i = 0; i < 6; i++){
            int r = RuntimeServices.UnboxInt32(Ammo[i]);
            if (r > 0)
                r -= 1;
            Ammo[i] = r;
        }
    }
} //class Movement
