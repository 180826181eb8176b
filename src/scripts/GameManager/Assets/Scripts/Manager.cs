/*
 * Runs the level loop: Start hides the cursor, finds the player, exit and camera by name, and
 * starts a maze. Update orbits the camera while the generator works, glides it to the start once
 * generation stops, and activates the player when the glide ends. NextLevel grows the size, builds
 * a new maze and resets player, flags and camera so that sequence repeats.
 */
using UnityEngine;

public class Manager : MonoBehaviour {

	//internal
	private bool isPlaying;
	private bool isLerping;
	private GameObject Player;
	
	private MazeGenerator scriptMazeGenerator;
	private CameraTween scriptCameraTween;
	private Exit scriptExit;
	
	//exposed to inspector
	public int Size = 50;
	public float PillarHeight = 2f;

	private void Start() {
		
		Screen.showCursor = false;
		
		Player = GameObject.Find("player");
		scriptExit = GameObject.Find("exit").GetComponent<Exit>();
		
		// The player stays inactive through generation and the camera glide, and StartPlayer is
		// what enables it.
		Player.SetActive(false);
		
		scriptCameraTween = GameObject.Find("camera").GetComponent<CameraTween>();
		scriptMazeGenerator = this.gameObject.GetComponent<MazeGenerator>();
		
		scriptMazeGenerator.GenerateMazeKruskal(Size);

		SetExitPosition();
	}
	private void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
		// Neither flag set means the maze is building or just finished; isLerping set means the
		// camera is gliding to the start; isPlaying set means Update only checks Escape.
		if(!isPlaying){
			if(!isLerping) {
				if(!scriptMazeGenerator.IsGenerating()){
					isLerping = true;
					
					//Start Lerp
					scriptCameraTween.StartLerp(GetPlayerStartPosition(), Quaternion.identity);
				}
				else if(scriptMazeGenerator.IsGenerating()){
					
					scriptCameraTween.Rotate();
				}
			}
			else if(!scriptCameraTween.isLerping){
				isPlaying = true;
				
				StartPlayer();
			}
		}
	}
	public void NextLevel() {
		
		// From the default 50, levels go 55, 60 and so on to 75, then stop growing; a value of 73
		// would still pass and become 78.
		if(Size < 75) {
			Size += 5;
		}
		
		//assign new random maze
		scriptMazeGenerator.GenerateMazeKruskal(Size);
		
		//assign random exit
		SetExitPosition();
		
		//player settings
		Player.SetActive(false);
		Player.transform.rotation = Quaternion.identity;
		
		//manager state reset
		isPlaying = false;
		isLerping = false;
		
		//camera state reset
		scriptCameraTween.ResetToStart();
	}
	
	//util
	private void StartPlayer() {
		
		Player.transform.position = GetPlayerStartPosition();
		Player.SetActive(true);
	}
	private Vector3 GetPlayerStartPosition() {
		
		// Lifts the start cell by half the pillar height, one unit with the default of 2.
		return scriptMazeGenerator.StartPosition + (Vector3.up * (PillarHeight / 2f));
	}
	private void SetExitPosition() {
		
		scriptExit.Move(scriptMazeGenerator.EndPosition);
	}
}
