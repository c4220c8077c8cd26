/*
 * Moves the camera between fixed level viewpoints and switches between menu navigation and play.
 * Every frame, Update starts MoveCamera as a new coroutine and then ChangeLevel refreshes the
 * previous, current and next viewpoints from currentLevel. The navInputAvailable and
 * playInputAvailable flags decide which keys act. Because a fresh coroutine starts each frame,
 * they also stop one press from starting overlapping moves. Movement reads playInputAvailable
 * before firing and calls LevelComplete when no enemies remain.
 */
using System.Collections;
using UnityEngine;
[System.Serializable]
public class CameraControl : MonoBehaviour {

    public bool navInputAvailable;
    public bool playInputAvailable;
    public bool goToNextLevel;
    public Vector3 cameraPosition;
    public int currentLevel;
    public Vector3 nextLevelPos;
    public Vector3 prevLevelPos;
    public Vector3 currentLevelPos;
    public Vector3 slerps;
    public Vector3 level0Pos;
    public Vector3 level1Pos;
    public Vector3 level2Pos;
    public Vector3 level3Pos;
    public Vector3 level4Pos;
    
	// Use this for initialization
	public void Start () {
        goToNextLevel = false;
        navInputAvailable = true;
        playInputAvailable = false;
        currentLevel = 0;
        cameraPosition = transform.position;
        level0Pos = new Vector3(-20f,215f,24f);
        level1Pos = new Vector3(1f,23f,-10f);
        level2Pos = new Vector3(100f,13f,-10f);
        level3Pos = new Vector3(1f,123f,-10f);
        level4Pos = new Vector3(1f,13f,-100f);
	}
	
	// Update is called once per frame
	public void Update () {
         StartCoroutine(MoveCamera());
         ChangeLevel();
	}
    
    /// <summary>
    /// Level 4 uses itself as its next viewpoint, so a right press there leaves the camera in
    /// place. A currentLevel outside 0 to 4 keeps whatever viewpoints were last set.
    /// </summary>
    public void ChangeLevel() {
        if (currentLevel == 0){
            nextLevelPos = level1Pos;
            currentLevelPos = level0Pos;
            prevLevelPos = level0Pos;
        }
        else if (currentLevel == 1){
            nextLevelPos = level2Pos;
            currentLevelPos = level1Pos;
            prevLevelPos = level0Pos;
        }
        else if (currentLevel == 2){
            nextLevelPos = level3Pos;
            currentLevelPos = level2Pos;
            prevLevelPos = level1Pos;
        }
        else if (currentLevel == 3){
            nextLevelPos = level4Pos;
            currentLevelPos = level3Pos;
            prevLevelPos = level2Pos;
        }
        else if (currentLevel == 4){
            nextLevelPos = level4Pos;
            currentLevelPos = level4Pos;
            prevLevelPos = level3Pos;
        }
        else{}
    }
    
    public IEnumerator MoveCamera() {
        // With t fixed at 1, Slerp and Lerp return their end point, so each move is an instant
        // jump. The one-second wait only delays the level change and the re-enabling of input.
        var journeyTimeS = 1;
        var journeyTime = 1;        
		if (currentLevel == 0 && Input.anyKeyDown == true && navInputAvailable == true)
		{
			navInputAvailable = false;
			playInputAvailable = false;
			transform.position = Vector3.Slerp (currentLevelPos, nextLevelPos, journeyTimeS);
			yield return new WaitForSeconds(journeyTimeS);
			currentLevel = 1;
			navInputAvailable = true;
		};
        if (currentLevel >= 1 && Input.GetKeyDown("left") == true && navInputAvailable == true){
            navInputAvailable = false;
            playInputAvailable = false;
            transform.position = Vector3.Lerp(currentLevelPos, prevLevelPos, journeyTime);
            yield return new WaitForSeconds(journeyTime);
            currentLevel -= 1;
            navInputAvailable = true;
        };
        if (currentLevel >= 1 && Input.GetKeyDown("right") == true && navInputAvailable == true){
            navInputAvailable = false;
            playInputAvailable = false;
            transform.position = Vector3.Lerp(currentLevelPos, nextLevelPos, journeyTime);
            yield return new WaitForSeconds(journeyTime);
            currentLevel += 1;
            navInputAvailable = true;
        };
        // Entering play drops the camera 10 units below the level viewpoint and leaves
        // navInputAvailable false, so the arrow keys only steer the player until escape is
        // pressed.
        if (currentLevel >= 1 && Input.GetKeyDown("return") == true && navInputAvailable == true){
            navInputAvailable = false;
            transform.position = Vector3.Lerp(currentLevelPos, currentLevelPos-new Vector3(0f,10f,0f), journeyTime);
            yield return new WaitForSeconds(journeyTime);
            playInputAvailable = true;
        };
        // Escape ends up 10 units above the level viewpoint rather than on it, then re-enables
        // navigation.
        if (currentLevel >= 1 && Input.GetKeyDown("escape") == true && playInputAvailable == true){
            cameraPosition = transform.position;
            playInputAvailable = false;
            transform.position = Vector3.Lerp(cameraPosition, currentLevelPos+new Vector3(0f,10f,0f), journeyTime);
            yield return new WaitForSeconds(journeyTime);
            navInputAvailable = true;
        };
        // Set by LevelComplete, this drops the camera to play height, waits, jumps to the next
        // viewpoint and advances currentLevel. Play input stays off until return is pressed again.
        if (goToNextLevel == true){
            goToNextLevel = false;
            playInputAvailable = false;
            transform.position = Vector3.Lerp(cameraPosition, currentLevelPos-new Vector3(0f,10f,0f), journeyTime);
            yield return new WaitForSeconds(journeyTime);
            transform.position = Vector3.Slerp(currentLevelPos, nextLevelPos, journeyTimeS);
            yield return new WaitForSeconds(journeyTimeS);
            currentLevel += 1;
            navInputAvailable = true;
        };
	}
    public void LevelComplete() {
        goToNextLevel = true;
    }
} //class CameraControl
