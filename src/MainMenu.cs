/*
 * Draws a main menu window with start, scores and exit buttons, and a scrollable scores view
 * listing each level's saved value from PlayerPrefs. Update reads a single touch to pick a row or
 * drag the list, and after a fast release keeps scrolling with velocity that fades out over
 * inertiaDuration. The leaderboardList flag is shared by OnGUI and DoWindow to switch between the
 * two views, and scrollPosition is shared by Update, DoWindow and TouchToRowIndex.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MainMenu : MonoBehaviour {

	/// <summary>
	/// Seconds over which release velocity decays to zero in Update.
	/// </summary>
	private const float inertiaDuration = 0.5f;
	
	public GUISkin optionsSkin;
	public GUIStyle rowSelectedStyle;
	/// <summary>
	/// -1 means no row is picked; it is also reset by a move, a cancel, or a frame without exactly
	/// one touch.
	/// </summary>
	private int selected = -1;
	
	private float scrollVelocity;
	private float timeTouchPhaseEnded;
	private float previousDelta;
	public Vector2 scrollPosition;
	private int numRows;
	
	public Vector2 rowSize;
	public Vector2 windowMargin;
	public Vector2 listMargin;
	
	Rect windowRect;
	
	private bool leaderboardList = false;
	
	void Update() {
		// Refreshed every frame because it sets the scroll content height and the clamp in
		// TouchToRowIndex.
		numRows = Application.levelCount;	
		if(iPhoneInput.touchCount == 1) {
			iPhoneTouch currentTouch = iPhoneInput.touches[0];
			
			if(currentTouch.phase == iPhoneTouchPhase.Began) {
				selected = TouchToRowIndex(currentTouch.position);
				previousDelta = 0f;
				scrollVelocity = 0f;
			}
			else if(currentTouch.phase == iPhoneTouchPhase.Canceled) {
				selected = -1;
				previousDelta = 0f;
			}
			else if(currentTouch.phase == iPhoneTouchPhase.Moved) {
				selected = -1;
				previousDelta = currentTouch.deltaPosition.y;
				scrollPosition.y += currentTouch.deltaPosition.y;			
       		}
			else if(currentTouch.phase == iPhoneTouchPhase.Ended) {
				if(selected > -1) {
					Debug.Log("Player selected row " + selected);
				}
				else {
					// Only a release whose last frame moved at least 10 pixels starts inertia;
					// e.g. 20 pixels over 0.02 s gives 1000 pixels per second, truncated to a
					// whole number by the cast.
					if(Mathf.Abs(currentTouch.deltaPosition.y) >= 10f) {
						scrollVelocity = (int)(currentTouch.deltaPosition.y / currentTouch.deltaTime);
					}

					timeTouchPhaseEnded = Time.time;
				}
			}
		}
		else {
			selected = -1;
			
			if(scrollVelocity != 0.0f) {
				// slowly decrease velocity to 0 over 0.5 secs
				float t = (Time.time - timeTouchPhaseEnded)/inertiaDuration;
				// E.g. 0.25 s after release t is 0.5, so the frame velocity is half the release
				// velocity.
				float frameVelocity = Mathf.Lerp(scrollVelocity,0,t);
				scrollPosition.y += frameVelocity * Time.deltaTime; // velocity is in pixels per second
				
				if(t >= 1f) {
					scrollVelocity = 0f;
				}
			}
		}
	}
	
	void OnGUI() {
		GUI.skin = optionsSkin; 

		// Insets the window by windowMargin on every side; e.g. an 800-pixel-wide screen with a
		// 20-pixel margin gives a 760-pixel window.
		windowRect = new Rect(windowMargin.x, windowMargin.y, Screen.width - (2f*windowMargin.x), Screen.height - (2f*windowMargin.y));		
			
				GUI.Window(0, windowRect, DoWindow, "PARKING CHALLENGE 3D");			
				if(leaderboardList)
				{			
					// Drawn outside the window, only in the scores view, to return to the menu.
					if(GUI.Button(new Rect(10,10,120,30), "Menu")) 
					{
						audio.Play();
						leaderboardList = false;
					}		
				}
		
	}
	
	void DoWindow(int windowID) {
		
		if (!leaderboardList)
		{
			if(GUI.Button(new Rect(40,40,Screen.width - (4f*windowMargin.x),70f), "START GAME")) 
			{
				audio.Play();
				Application.LoadLevel (30);
			}

			if(GUI.Button(new Rect(40,130,Screen.width - (4f*windowMargin.x), 70f), "SCORES")) 
			{
				audio.Play();
				leaderboardList = true;
			}

			if(GUI.Button(new Rect(40,220,Screen.width - (4f*windowMargin.x),70f), "EXIT")) 
			{
				audio.Play();				
				Application.Quit();
			}
		}
		else
		{
			Vector2 nonScrollableSize = new Vector2(windowRect.width - 2*listMargin.x, 
                                              windowRect.height - 2*listMargin.y);
       			
			Rect scrollViewRect = new Rect(listMargin.x, listMargin.y, nonScrollableSize.x, nonScrollableSize.y);
			// Height covers one row per level so the scroll range reaches every row.
			Rect contentRect = new Rect(0f,0f, rowSize.x, numRows * rowSize.y);
			
			scrollPosition = GUI.BeginScrollView(scrollViewRect, scrollPosition, contentRect, false, false);			
		
			Rect rowRect = new Rect(0f,0f, rowSize.x, rowSize.y);
			// Starts at 1, so level 0 gets no row; levels with no saved value still advance
			// rowRect, leaving a blank row.
			for (int i=1; i < Application.levelCount; ++i) {
						
					if( PlayerPrefs.GetFloat("Level " + i) != 0)	
					{
						string labelText = "Level "+i + "  " + convertFloatIntoString("Level "+i); 						
						GUI.Label(rowRect, labelText, rowSelectedStyle);	
					}
				
				rowRect.y += rowSize.y;
			}
			
			GUI.EndScrollView();	
		}

			
	}
	
	private string convertFloatIntoString (string key)
	{
		float savedTime = PlayerPrefs.GetFloat(key);
		
		Debug.Log ("Score "+ savedTime);
		
		string text = savedTime.ToString("0.00");		
		
		// Shows the decimal point as a separator, with the seconds in two digits, e.g. 12.5 becomes
		// "12 : 50".
		return text.Replace(".", " : ");
	}
	
	private int TouchToRowIndex (Vector2 touchPos) {
		// First turn the touch position into a position in GUI space
		
		float yGUI = Screen.height - touchPos.y;
		
		// Take the scroll position into account
		yGUI += scrollPosition.y;
		
		// Take the window content margins into account
		yGUI -= windowMargin.y;
		
		// Take the list view margins into account
		yGUI -= listMargin.y;
		
		// Convert to an index
		int index = (int)(yGUI / rowSize.y);
		
		// Limit to list size
		index = Mathf.Min(index, numRows);
	
		return index;
		
	}
	
}
