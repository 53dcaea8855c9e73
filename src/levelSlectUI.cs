/*
 * Runs the level-selection panel. Start routes ten level buttons and a back button to MyClick,
 * shows which levels are unlocked from the "LeveltoUnlock" key, and requests ads. Picking a level
 * stores its number in PlayerPrefs and starts loading build scene 1 asynchronously behind a
 * loading panel. The back button returns to the main menu panel.
 */
using UnityEngine;

public class levelSlectUI : MonoBehaviour {
	public GameObject AdsManager;
	private AsyncOperation AsyOp;
	public GameObject L1Button;
	public GameObject L2Button;
	public GameObject L3Button;
	public GameObject L4Button;
	public GameObject L5Button;
	public GameObject L6Button;
	public GameObject L7Button;
	public GameObject L8Button;
	public GameObject L9Button;
	public GameObject L10Button;
	public GameObject BackHomeButton;

	public GameObject Lock2;
	public GameObject Lock3;
	public GameObject Lock4;
	public GameObject Lock5;
	public GameObject Lock6;
	public GameObject Lock7;
	public GameObject Lock8;
	public GameObject Lock9;
	public GameObject Lock10;

	public GameObject LevelSelecPanel;
	public GameObject MainManuePanel;
	public GameObject Loading_panel;
	public static int enemynumbers;
	public bool loading;


	/// <summary>
	/// showlock overwrites this before reading it, so the initial 1 has no effect there.
	/// </summary>
	private int levelID=1;

	// Use this for initialization
	void Start () {

		// All eleven buttons route to MyClick, which tells them apart by name.
		UIEventListener.Get(L1Button).onClick += this.MyClick;
		UIEventListener.Get(L2Button).onClick += this.MyClick;
		UIEventListener.Get(L3Button).onClick += this.MyClick;
		UIEventListener.Get(L4Button).onClick += this.MyClick;
		UIEventListener.Get(L5Button).onClick += this.MyClick;
		UIEventListener.Get(L6Button).onClick += this.MyClick;
		UIEventListener.Get(L7Button).onClick += this.MyClick;
		UIEventListener.Get(L8Button).onClick += this.MyClick;
		UIEventListener.Get(L9Button).onClick += this.MyClick;
		UIEventListener.Get(L10Button).onClick += this.MyClick;
		UIEventListener.Get(BackHomeButton).onClick += this.MyClick;

		showlock();

		// DontRequireReceiver means no error is raised if AdsManager has no handler for these
		// messages.
		AdsManager.SendMessage("ShowAdmobBanner", SendMessageOptions.DontRequireReceiver);
		AdsManager.SendMessage("ShowAdmobInter", SendMessageOptions.DontRequireReceiver);
		
	}

	/// <summary>
	/// Shows the loading panel and hides the level panel before the load begins, so the player sees
	/// it while the scene streams in. Build index 1 is loaded for every level, so the choice
	/// travels only through PlayerPrefs.
	/// </summary>
	public void Loadlevel() {
		Loading_panel.SetActive (true);
		LevelSelecPanel.SetActive (false);


		AsyOp = Application.LoadLevelAsync (1);

	}
	/// <summary>
	/// Each level button stores LevelNumber before loading. Levels 1 to 3 also store Targetpoints
	/// equal to their number, while levels 4 to 10 keep whatever Targetpoints was saved last. For
	/// example, picking 3 and then 7 plays level 7 with Targetpoints 3.
	/// </summary>
	public void MyClick(GameObject btn) {
		
		if (btn.gameObject.name == L1Button.name) {
			PlayerPrefs.SetInt("LevelNumber",1);
			Loadlevel();
			// This is written after Loadlevel, but the asynchronous load switches scenes only on a
			// later frame, so the new scene still sees this value.
			PlayerPrefs.SetInt("Targetpoints",1);
		} else if (btn.gameObject.name == L2Button.name) {
			PlayerPrefs.SetInt("LevelNumber",2);
			Loadlevel();
			PlayerPrefs.SetInt("Targetpoints",2);
		} else if (btn.gameObject.name == L3Button.name) {
			PlayerPrefs.SetInt("LevelNumber",3);
			PlayerPrefs.SetInt("Targetpoints",3);
			Loadlevel();
		} else if (btn.gameObject.name == L4Button.name) {
			PlayerPrefs.SetInt("LevelNumber",4);
			Loadlevel();
		} else if (btn.gameObject.name == L5Button.name) {
			PlayerPrefs.SetInt("LevelNumber",5);
			Loadlevel();
		} else if (btn.gameObject.name == L6Button.name) {
			PlayerPrefs.SetInt("LevelNumber",6);
			Loadlevel();
		
		} else if (btn.gameObject.name == L7Button.name) {
			PlayerPrefs.SetInt("LevelNumber",7);
			Loadlevel();
		} else if (btn.gameObject.name == L8Button.name) {
			PlayerPrefs.SetInt("LevelNumber",8);
			Loadlevel();
		} else if (btn.gameObject.name == L9Button.name) {
			PlayerPrefs.SetInt("LevelNumber",9);
			Loadlevel();
		} else if (btn.gameObject.name == L10Button.name) {
			PlayerPrefs.SetInt("LevelNumber",10);
			Loadlevel();
		} else if (btn.gameObject.name == BackHomeButton.name) {
			LevelSelecPanel.SetActive(false);
			MainManuePanel.SetActive(true);
			PlayerPrefs.SetInt("LevelSelectScreen",0);
			
		}
		

		
	}
	// Update is called once per frame
	void Update () {
	}

	public void showlock(){

		// A missing key reads as 0. Zero or any negative value matches no case, so buttons and
		// locks keep their scene state.
		levelID = PlayerPrefs.GetInt ("LeveltoUnlock");

		Debug.Log(PlayerPrefs.GetInt ("LeveltoUnlock"));
		// Values above 9 fall to case 9, which already unlocks all ten levels.
		if (levelID > 9) {
			levelID = 9;		
		}


		// Case n shows buttons L1 through L(n+1) and hides Lock2 through Lock(n+1). For example, 3
		// shows L1 to L4 and hides Lock2 to Lock4, leaving L5 and Lock5 onward as the scene set
		// them. Nothing here re-locks a level.
		switch (levelID) {
		case 1:
			L1Button.SetActive (true);
			L2Button.SetActive (true);
			Lock2.SetActive (false);

			break;
		case 2: 
			L1Button.SetActive (true);
			L2Button.SetActive (true);
			L3Button.SetActive (true);

			Lock2.SetActive (false);
			Lock3.SetActive (false);
			break;
		case 3:
			L1Button.SetActive (true);
			L2Button.SetActive (true);
			L3Button.SetActive (true);
			L4Button.SetActive (true);
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			break;
		case 4: 
			L1Button.SetActive (true);
			L2Button.SetActive (true);
			L3Button.SetActive (true);
			L4Button.SetActive (true);
			L5Button.SetActive (true);
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			break;
		case 5:
			L1Button.SetActive (true);
			L2Button.SetActive (true);
			L3Button.SetActive (true);
			L4Button.SetActive (true);
			L5Button.SetActive (true);
			L6Button.SetActive (true);
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			Lock6.SetActive (false);
			break;
		case 6:
			L1Button.SetActive (true);
			L2Button.SetActive (true);
			L3Button.SetActive (true);
			L4Button.SetActive (true);
			L5Button.SetActive (true);
			L6Button.SetActive (true);
			L7Button.SetActive (true);
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			Lock6.SetActive (false);
			Lock7.SetActive (false);
			break;
		case 7:
			L1Button.SetActive (true);
			L2Button.SetActive (true);
			L3Button.SetActive (true);
			L4Button.SetActive (true);
			L5Button.SetActive (true);
			L6Button.SetActive (true);
			L7Button.SetActive (true);
			L8Button.SetActive (true);
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			Lock6.SetActive (false);
			Lock7.SetActive (false);
			Lock8.SetActive (false);
			break;
		case 8:
			L1Button.SetActive (true);
			L2Button.SetActive (true);
			L3Button.SetActive (true);
			L4Button.SetActive (true);
			L5Button.SetActive (true);
			L6Button.SetActive (true);
			L7Button.SetActive (true);
			L8Button.SetActive (true);
			L9Button.SetActive (true);
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			Lock6.SetActive (false);
			Lock7.SetActive (false);
			Lock8.SetActive (false);
			Lock9.SetActive (false);
			break;
		case 9:
			L1Button.SetActive (true);
			L2Button.SetActive (true);
			L3Button.SetActive (true);
			L4Button.SetActive (true);
			L5Button.SetActive (true);
			L6Button.SetActive (true);
			L7Button.SetActive (true);
			L8Button.SetActive (true);
			L9Button.SetActive (true);
			L10Button.SetActive (true);
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			Lock6.SetActive (false);
			Lock7.SetActive (false);
			Lock8.SetActive (false);
			Lock9.SetActive (false);
			Lock10.SetActive (false);
			break;



		}
	
	}
}
