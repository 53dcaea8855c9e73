/*
 * Runs the main menu. Start restores the sound buttons and the visible panel from PlayerPrefs,
 * routes seven buttons to Myclick, requests ads and mutes the camera's AudioListener when sound is
 * off. Myclick tells buttons apart by name and saves each sound or music choice to PlayerPrefs.
 * Update reads the "Music" key every frame to start or stop the menu music, and quits on escape.
 */
using UnityEngine;

public class MainManueController : MonoBehaviour {
	public GameObject PlayButton;
	public GameObject MoreGamesButton;
	public GameObject LevelSelectionPanel;
	public GameObject MainMenuePanel;
	public GameObject SoundOnButton;
	public GameObject SoundOffButton;
	public AudioSource MainMenuMusic;
	public GameObject AdsManager;
	public GameObject MusicOnButton;
	public GameObject MusicOffButton;
	public GameObject ShareButton;
	private AudioListener Soundlistner;
	public GameObject CameraObject;



	// Use this for initialization
	void Start () {

		// A missing "Sound" key reads as 0, so on first launch the sound-off button shows and the
		// listener is switched off below. Any value other than 0 or 1 leaves both buttons as the
		// scene set them.
		if (PlayerPrefs.GetInt("Sound") == 0) {
			SoundOnButton.SetActive(false);
			SoundOffButton.SetActive(true);
		} else if(PlayerPrefs.GetInt("Sound") == 1) {
			SoundOnButton.SetActive(true);
			SoundOffButton.SetActive(false);
		}

		UIEventListener.Get(PlayButton).onClick += this.Myclick;
		UIEventListener.Get(MoreGamesButton).onClick += this.Myclick;
		UIEventListener.Get(SoundOnButton).onClick += this.Myclick;
		UIEventListener.Get(SoundOffButton).onClick += this.Myclick;
		UIEventListener.Get(MusicOnButton).onClick += this.Myclick;
		UIEventListener.Get(MusicOffButton).onClick += this.Myclick;
		UIEventListener.Get(ShareButton).onClick += this.Myclick;

		// Replaces whatever was assigned in the inspector with the AudioSource on this same
		// object, so the menu music must live here.
		MainMenuMusic = gameObject.GetComponent<AudioSource> ();

		// A stored 1 opens straight on level selection, while 0 or a missing key shows the main
		// menu.
		if (PlayerPrefs.GetInt ("LevelSelectScreen") == 0) {
			LevelSelectionPanel.SetActive(false);
			MainMenuePanel.SetActive(true);
		}else if (PlayerPrefs.GetInt ("LevelSelectScreen") == 1) {
			LevelSelectionPanel.SetActive(true);
			MainMenuePanel.SetActive(false);
		}

		// DontRequireReceiver means no error is raised if nothing on AdsManager handles these
		// messages.
		AdsManager.SendMessage ("ShowAdmobBanner", SendMessageOptions.DontRequireReceiver);
		AdsManager.SendMessage ("ShowAdmobInter", SendMessageOptions.DontRequireReceiver);

		Soundlistner = CameraObject.GetComponent<AudioListener> ();
		if (PlayerPrefs.GetInt("Sound") == 0) {
			Soundlistner.enabled = false;
		}


		
	}
	public void Myclick(GameObject btn) {
		
		// Buttons are matched by GameObject name, not by reference, so two of these buttons with
		// the same name would take the same branch.
		if (btn.gameObject.name == PlayButton.name) {
			PlayerPrefs.SetInt("LevelSelectScreen",0);
			MainMenuePanel.SetActive(false);
			LevelSelectionPanel.SetActive(true);

		} else if (btn.gameObject.name == MoreGamesButton.name) {
			
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Placeholder+Developer");
			
			
		} else if (btn.gameObject.name == ShareButton.name) {
			
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Placeholder+Developer");
			
		} else if (btn.gameObject.name == SoundOnButton.name) {
			SoundOnButton.SetActive(false);
			SoundOffButton.SetActive(true);
			PlayerPrefs.SetInt("Sound",0);
			Soundlistner.enabled = false;
		}
		if (btn.gameObject.name == SoundOffButton.name) {
			SoundOnButton.SetActive(true);
			SoundOffButton.SetActive(false);
			PlayerPrefs.SetInt("Sound",1);
			Soundlistner.enabled = true;
			
		} else if (btn.gameObject.name == MusicOnButton.name) {
			// Only the stored value changes here, and Update starts or stops MainMenuMusic from it
			// on the next frame.
			PlayerPrefs.SetInt ("Music", 0);
			MusicOffButton.SetActive (true);
			MusicOnButton.SetActive (false);
		}
		if (btn.gameObject.name == MusicOffButton.name) {
			PlayerPrefs.SetInt ("Music", 1);
			MusicOffButton.SetActive (false);
			MusicOnButton.SetActive (true);
		}



		
	}
	
	// Update is called once per frame
	void Update () {
        // Application.Quit does not end the current frame, so the reset below still runs and the
        // next launch opens on the main menu. While escape is held, the music checks are skipped.
        if (Input.GetKey("escape")) {
            Application.Quit();
            PlayerPrefs.SetInt("LevelSelectScreen", 0);
        } else if (PlayerPrefs.GetInt("Music") == 1) {
            if (!MainMenuMusic.isPlaying) {
                MainMenuMusic.Play();
            }
        } else if (PlayerPrefs.GetInt("Music") == 0) {
            if (MainMenuMusic.isPlaying) {
                MainMenuMusic.Stop();
            }
        }
    }
}
