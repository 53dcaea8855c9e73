/*
 * Places the player at the start point of the saved level and switches on that level's content,
 * using the level number stored in PlayerPrefs under "LevelNumber". Start does this once when the
 * scene begins. Update does it again whenever the public Next_Level flag is true, clearing the
 * flag so that each request places the player only once. Both methods map level n to index n - 1
 * of PlayerPositions and LevelScontent, and they handle only levels 1 to 10.
 */
using UnityEngine;

public class playerPositionHoldar : MonoBehaviour {
	/// <summary>
	/// 1-based level number; it is overwritten from PlayerPrefs in Start and on every Update, so a
	/// value set in the inspector does not last.
	/// </summary>
	public int PlayerPosIndex;
	public GameObject Player;
	/// <summary>
	/// Start points, one per level: entry k is used for level k + 1, so the array needs at least as
	/// many entries as the highest level that can be stored (up to 10), or indexing throws.
	/// </summary>
	public Transform[] PlayerPositions;
	/// <summary>
	/// Level content roots, indexed like PlayerPositions. Placing level n turns off entries 0 to n
	/// - 2 and turns on entry n - 1; entries above n - 1 keep whatever state they already have.
	/// </summary>
	public GameObject[] LevelScontent;
	/// <summary>
	/// Gate for Update: while true, the next frame with a level number from 1 to 10 repositions the
	/// player and then clears it. Nothing in this class sets it back to true, so a later level
	/// change is applied only after it is set true again. Because it starts true, the first Update
	/// repeats the placement Start has just done.
	/// </summary>
	public bool Next_Level = true;
	// Use this for initialization
	void Start () {
		// GetInt returns 0 when the key is missing; 0, negative numbers and numbers above 10 match
		// no branch, so the player and content are left untouched.
		PlayerPosIndex = PlayerPrefs.GetInt ("LevelNumber");
		// Level 1 only activates its own content, since there are no earlier entries to switch
		// off.
		if (PlayerPosIndex == 1) {
			// Both position and Euler angles are copied from the start point, so the player stands
			// there and faces the same way.
			Player.transform.position = PlayerPositions [0].position;
			Player.transform.eulerAngles = PlayerPositions [0].eulerAngles;
			LevelScontent [0].SetActive (true);
		} else if (PlayerPosIndex == 2) {
			Player.transform.position = PlayerPositions [1].position;
			Player.transform.eulerAngles = PlayerPositions [1].eulerAngles;
			LevelScontent [0].SetActive (false);
			LevelScontent [1].SetActive (true);
		} else if (PlayerPosIndex == 3) {
			Player.transform.position = PlayerPositions [2].position;
			Player.transform.eulerAngles = PlayerPositions [2].eulerAngles;
			LevelScontent [0].SetActive (false);
			LevelScontent [1].SetActive (false);
			LevelScontent [2].SetActive (true);
		} else if (PlayerPosIndex == 4) {
			// For example, level 4 places the player at PlayerPositions[3], turns off
			// LevelScontent[0] to [2] and turns on [3]; entries [4] to [9] are not touched.
			Player.transform.position = PlayerPositions [3].position;
			Player.transform.eulerAngles = PlayerPositions [3].eulerAngles;
			LevelScontent [0].SetActive (false);
			LevelScontent [1].SetActive (false);
			LevelScontent [2].SetActive (false);
			LevelScontent [3].SetActive (true);
		} else if (PlayerPosIndex == 5) {
			Player.transform.position = PlayerPositions [4].position;
			Player.transform.eulerAngles = PlayerPositions [4].eulerAngles;
			LevelScontent [0].SetActive (false);
			LevelScontent [1].SetActive (false);
			LevelScontent [2].SetActive (false);
			LevelScontent [3].SetActive (false);
			LevelScontent [4].SetActive (true);
		} else if (PlayerPosIndex == 6) {
			Player.transform.position = PlayerPositions [5].position;
			Player.transform.eulerAngles = PlayerPositions [5].eulerAngles;
			LevelScontent [0].SetActive (false);
			LevelScontent [1].SetActive (false);
			LevelScontent [2].SetActive (false);
			LevelScontent [3].SetActive (false);
			LevelScontent [4].SetActive (false);
			LevelScontent [5].SetActive (true);
		} else if (PlayerPosIndex == 7) {
			Player.transform.position = PlayerPositions [6].position;
			Player.transform.eulerAngles = PlayerPositions [6].eulerAngles;
			LevelScontent [0].SetActive (false);
			LevelScontent [1].SetActive (false);
			LevelScontent [2].SetActive (false);
			LevelScontent [3].SetActive (false);
			LevelScontent [4].SetActive (false);
			LevelScontent [5].SetActive (false);
			LevelScontent [6].SetActive (true);
		} else if (PlayerPosIndex == 8) {
			Player.transform.position = PlayerPositions [7].position;
			Player.transform.eulerAngles = PlayerPositions [7].eulerAngles;
			LevelScontent [0].SetActive (false);
			LevelScontent [1].SetActive (false);
			LevelScontent [2].SetActive (false);
			LevelScontent [3].SetActive (false);
			LevelScontent [4].SetActive (false);
			LevelScontent [5].SetActive (false);
			LevelScontent [6].SetActive (false);
			LevelScontent [7].SetActive (true);
		} else if (PlayerPosIndex == 9) {
			Player.transform.position = PlayerPositions [8].position;
			Player.transform.eulerAngles = PlayerPositions [8].eulerAngles;
			LevelScontent [0].SetActive (false);
			LevelScontent [1].SetActive (false);
			LevelScontent [2].SetActive (false);
			LevelScontent [3].SetActive (false);
			LevelScontent [4].SetActive (false);
			LevelScontent [5].SetActive (false);
			LevelScontent [6].SetActive (false);
			LevelScontent [7].SetActive (false);
			LevelScontent [8].SetActive (true);
		} else if (PlayerPosIndex == 10) {
			Player.transform.position = PlayerPositions [9].position;
			Player.transform.eulerAngles = PlayerPositions [9].eulerAngles;
			LevelScontent [0].SetActive (false);
			LevelScontent [1].SetActive (false);
			LevelScontent [2].SetActive (false);
			LevelScontent [3].SetActive (false);
			LevelScontent [4].SetActive (false);
			LevelScontent [5].SetActive (false);
			LevelScontent [6].SetActive (false);
			LevelScontent [7].SetActive (false);
			LevelScontent [8].SetActive (false);
			LevelScontent [9].SetActive (true);
		}

	}
	
	// Update is called once per frame
	void Update () {
		// Read again every frame, so a level number saved while the scene runs is picked up on the
		// next frame where Next_Level is true.
		PlayerPosIndex = PlayerPrefs.GetInt ("LevelNumber");
		if (PlayerPosIndex == 1 && Next_Level) {
			// Cleared before the move so the placement runs once per request; otherwise the player
			// would be pinned to the start point every frame.
			Next_Level = false;
			Player.transform.position = PlayerPositions [0].position;
			Player.transform.eulerAngles = PlayerPositions [0].eulerAngles;
			LevelScontent [0].SetActive (true);
		} else if (PlayerPosIndex == 2  && Next_Level) {
			Next_Level = false;
			Player.transform.position = PlayerPositions [1].position;
			Player.transform.eulerAngles = PlayerPositions [1].eulerAngles;
			LevelScontent [0].SetActive (false);
			LevelScontent [1].SetActive (true);
		} else if (PlayerPosIndex == 3  && Next_Level) {
			Next_Level = false;
			Player.transform.position = PlayerPositions [2].position;
			Player.transform.eulerAngles = PlayerPositions [2].eulerAngles;
			LevelScontent [0].SetActive (false);
			LevelScontent [1].SetActive (false);
			LevelScontent [2].SetActive (true);
		} else if (PlayerPosIndex == 4  && Next_Level) {
			Next_Level = false;
			Player.transform.position = PlayerPositions [3].position;
			Player.transform.eulerAngles = PlayerPositions [3].eulerAngles;
			LevelScontent [0].SetActive (false);
			LevelScontent [1].SetActive (false);
			LevelScontent [2].SetActive (false);
			LevelScontent [3].SetActive (true);
		} else if (PlayerPosIndex == 5  && Next_Level) {
			Next_Level = false;
			Player.transform.position = PlayerPositions [4].position;
			Player.transform.eulerAngles = PlayerPositions [4].eulerAngles;
			LevelScontent [0].SetActive (false);
			LevelScontent [1].SetActive (false);
			LevelScontent [2].SetActive (false);
			LevelScontent [3].SetActive (false);
			LevelScontent [4].SetActive (true);
		} else if (PlayerPosIndex == 6  && Next_Level) {
			Next_Level = false;
			Player.transform.position = PlayerPositions [5].position;
			Player.transform.eulerAngles = PlayerPositions [5].eulerAngles;
			LevelScontent [0].SetActive (false);
			LevelScontent [1].SetActive (false);
			LevelScontent [2].SetActive (false);
			LevelScontent [3].SetActive (false);
			LevelScontent [4].SetActive (false);
			LevelScontent [5].SetActive (true);
		} else if (PlayerPosIndex == 7  && Next_Level) {
			Next_Level = false;
			Player.transform.position = PlayerPositions [6].position;
			Player.transform.eulerAngles = PlayerPositions [6].eulerAngles;
			LevelScontent [0].SetActive (false);
			LevelScontent [1].SetActive (false);
			LevelScontent [2].SetActive (false);
			LevelScontent [3].SetActive (false);
			LevelScontent [4].SetActive (false);
			LevelScontent [5].SetActive (false);
			LevelScontent [6].SetActive (true);
		} else if (PlayerPosIndex == 8  && Next_Level) {
			Next_Level = false;
			Player.transform.position = PlayerPositions [7].position;
			Player.transform.eulerAngles = PlayerPositions [7].eulerAngles;
			LevelScontent [0].SetActive (false);
			LevelScontent [1].SetActive (false);
			LevelScontent [2].SetActive (false);
			LevelScontent [3].SetActive (false);
			LevelScontent [4].SetActive (false);
			LevelScontent [5].SetActive (false);
			LevelScontent [6].SetActive (false);
			LevelScontent [7].SetActive (true);
		} else if (PlayerPosIndex == 9  && Next_Level) {
			Next_Level = false;
			Player.transform.position = PlayerPositions [8].position;
			Player.transform.eulerAngles = PlayerPositions [8].eulerAngles;
			LevelScontent [0].SetActive (false);
			LevelScontent [1].SetActive (false);
			LevelScontent [2].SetActive (false);
			LevelScontent [3].SetActive (false);
			LevelScontent [4].SetActive (false);
			LevelScontent [5].SetActive (false);
			LevelScontent [6].SetActive (false);
			LevelScontent [7].SetActive (false);
			LevelScontent [8].SetActive (true);
		} else if (PlayerPosIndex == 10  && Next_Level) {
			Next_Level = false;
			Player.transform.position = PlayerPositions [9].position;
			Player.transform.eulerAngles = PlayerPositions [9].eulerAngles;
			LevelScontent [0].SetActive (false);
			LevelScontent [1].SetActive (false);
			LevelScontent [2].SetActive (false);
			LevelScontent [3].SetActive (false);
			LevelScontent [4].SetActive (false);
			LevelScontent [5].SetActive (false);
			LevelScontent [6].SetActive (false);
			LevelScontent [7].SetActive (false);
			LevelScontent [8].SetActive (false);
			LevelScontent [9].SetActive (true);
		}
	}
}
