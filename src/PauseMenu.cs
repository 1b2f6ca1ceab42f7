/*
 * Pauses and resumes the level on Escape. While paused, it draws a menu to go to the next build
 * index, restart, or return to level 0. Update flips the pause flag together with time scale and
 * master volume, and OnGUI reads the flag to decide whether to draw.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {
	
	public string mainMenuSceneName;
	public Font pauseMenuFont;
	
	private bool pauseEnabled;
	public int next_level;

	private bool showGraphicsDropDown =false;
	
	/// <summary>
	/// Time scale and volume outlast a level load, so they are reset whenever a level with this
	/// component starts.
	/// </summary>
	public void Start () {
		pauseEnabled = false;
		Time.timeScale = 1;
		AudioListener.volume =1;
	}
	
	/// <summary>
	/// Update still runs at time scale 0, so Escape can resume the game. GetKeyDown fires once per
	/// press, giving one toggle per press.
	/// </summary>
	public void Update () {
		if(!Input.GetKeyDown("escape")) {
			return;
		}
		if(this.pauseEnabled == true) {
			this.pauseEnabled = false;
			Time.timeScale = 1;
			AudioListener.volume = 1;
		}
		else if(this.pauseEnabled == false) {
			this.pauseEnabled = true;
			AudioListener.volume = 0;
			Time.timeScale = 0;
		}
	}
	
	public void OnGUI () {
		// Fonts are set on the shared skin before the pause check, so they are applied on every
		// call.
		GUI.skin.box.font = this.pauseMenuFont;
		GUI.skin.button.font = this.pauseMenuFont;
		if(this.pauseEnabled != true) {
				return;
		}
		// On a 1920x1080 screen, the box sits at 560, 140 and the buttons at y 340, 540 and 740.
		// Screens not above both limits get the compact layout.
		if(Screen.width > 1900 && Screen.height > 1000) {
			GUI.Box(new Rect((Screen.width / 2) - 400f, (Screen.height / 2) - 400f, 850f, 800f), Application.loadedLevelName);
			if(GUI.Button(new Rect((Screen.width / 2) - 400f, (Screen.height / 2) - 200f, 850f, 200f), "NEXT LEVEL")) {
				this.next_level = Application.loadedLevel + 1;
				Application.LoadLevel(this.next_level);
			}
			
			if(GUI.Button(new Rect((Screen.width / 2) - 400f, Screen.height / 2, 850f, 200f), "RESTART")) {
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect((Screen.width / 2) - 400f, (Screen.height / 2) + 200f, 850f, 200f), "MAIN MENU")) {
				Application.LoadLevel(0);
			}
			return;
		}
		// On a 1280x720 screen, the box starts at 430, 160 and the buttons at y 220, 340 and 460.
		GUI.Box(new Rect((Screen.width / 2) - 210f, (Screen.height / 2) - 200f, 400f, 420f), Application.loadedLevelName);
		if(GUI.Button(new Rect((Screen.width / 2) - 210f, (Screen.height / 2) - 140f, 400f, 120f), "NEXT LEVEL")) {
			this.next_level = Application.loadedLevel + 1;
			Application.LoadLevel(this.next_level);
		}
		
		if(GUI.Button(new Rect((Screen.width / 2) - 210f, (Screen.height / 2) - 20f, 400f, 120f), "RESTART")) {
			Application.LoadLevel(Application.loadedLevel);
		}
		if(GUI.Button(new Rect((Screen.width / 2) - 210f, (Screen.height / 2) + 100f, 400f, 120f), "MAIN MENU")) {
			Application.LoadLevel(0);
		}
	}
}
