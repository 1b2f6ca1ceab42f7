/*
 * Pauses and resumes on Escape by flipping a flag together with time scale and master volume.
 * While paused, OnGUI draws a menu titled with the level name that restarts the level or loads
 * level 0, with no next-level choice.
 */
using UnityEngine;

public class PauseMenu_LastLevel : MonoBehaviour {
	
	public string mainMenuSceneName;
	public Font pauseMenuFont;
	
	private bool pauseEnabled;
	public int next_level;

	private bool showGraphicsDropDown =false;
	
	/// <summary>
	/// Time scale and volume persist across loads, so each level start with this component resets
	/// them.
	/// </summary>
	public void Start () {
		pauseEnabled = false;
		Time.timeScale = 1;
		AudioListener.volume =1;
	}
	
	/// <summary>
	/// Update still runs at time scale 0, which lets Escape resume the game.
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
		GUI.skin.box.font = this.pauseMenuFont;
		GUI.skin.button.font = this.pauseMenuFont;
		if(this.pauseEnabled != true) {
				return;
		}
		// On a 1920x1080 screen the box spans y 140 to 940, and the two buttons sit at y 540 and
		// 740, below its empty top half.
		if(Screen.width > 1900 && Screen.height > 1000) {
			GUI.Box(new Rect((Screen.width / 2) - 400f, (Screen.height / 2) - 400f, 850f, 800f), Application.loadedLevelName);
			if(GUI.Button(new Rect((Screen.width / 2) - 400f, Screen.height / 2, 850f, 200f), "RESTART")) {
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect((Screen.width / 2) - 400f, (Screen.height / 2) + 200f, 850f, 200f), "MAIN MENU")) {
				Application.LoadLevel(0);
			}
			return;
		}
		GUI.Box(new Rect((Screen.width / 2) - 210f, (Screen.height / 2) - 200f, 400f, 420f), Application.loadedLevelName);
		// On a 1280x720 screen the box starts at 430, 160 and the buttons at y 340 and 460.
		if(GUI.Button(new Rect((Screen.width / 2) - 210f, (Screen.height / 2) - 20f, 400f, 120f), "RESTART")) {
			Application.LoadLevel(Application.loadedLevel);
		}
		if(GUI.Button(new Rect((Screen.width / 2) - 210f, (Screen.height / 2) + 100f, 400f, 120f), "MAIN MENU")) {
			Application.LoadLevel(0);
		}
	}
}
