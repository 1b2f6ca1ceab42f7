/*
 * Shows a touch steering wheel and turns finger drags into a wheel angle. Awake picks the draw and
 * touch rectangles from the screen size, and Start then places the pivot at the centre of the draw
 * rectangle. Start also enables the steerwheel1 component only when the saved Controls setting is
 * 2. Update lets one finger at a time own the wheel and adds each move's angle change around the
 * pivot into finalangle; when the wheel is let go, finalangle eases back to 0. OnGUI draws the
 * texture rotated by that angle.
 */
using UnityEngine;

[System.Serializable]
    public class elmevo6change : MonoBehaviour {
	public Texture2D wheel;
	public Rect rect;
	public Rect touchrect;
 
	public Vector2 pivotpoint;
	public Vector2 tpos1;
	public Vector2 tpos2;
	public int finalangle;
	public float angletpos1;
	public float angletpos1final;
	public float angletpos2;
	public float angletpos2final;
	public float angletpos3final;
 
	public bool returning;
	/// <summary>
	/// Scales each frame's angle change before it is added to finalangle.
	/// </summary>
	public float factor = 1;
	public int control;
 
	/// <summary>
	/// A value of -1 means no finger owns the wheel.
	/// </summary>
	public int fingerid = -1;
 
		 
	// Use this for initialization
	public void Start () {
		// This relies on the rect that Awake set, and Awake runs before Start.
		pivotpoint = new Vector2(rect.x + rect.width/2, rect.y + rect.height/2);
		control = PlayerPrefs.GetInt("Controls", 0);
		if(control == 2)
		GameObject.Find("steerwheel1").GetComponent<elmevo6change>().enabled = true;
		if(control != 2)		
		GameObject.Find("steerwheel1").GetComponent<elmevo6change>().enabled = false;
					}
 
	public void Awake () {
	Input.multiTouchEnabled = true;
	// defining rectangles depending on resolution
	
	int screenwidth = Screen.width;
	int screenheight = Screen.height;
	
	if (screenwidth > 480 || screenheight > 320){
	rect = new Rect(20,Screen.height-240,215,215);
	touchrect = new Rect(10,Screen.height-255,240,240);  }
	
	// Later checks overwrite earlier ones, so a 1920x1080 screen passes this check and the one
	// above it and ends up with the 400-pixel wheel.
	if (screenwidth > 1000 || screenheight > 500){
	rect = new Rect(20,Screen.height-280,250,250);
	touchrect = new Rect(10,Screen.height-300,280,280);  }
	
	if (screenwidth > 1900 || screenheight > 1500){
	rect = new Rect(40,Screen.height-450,400,400);
	touchrect = new Rect(10,Screen.height-700,680,680);  }
	
	// This overrides every earlier size, so a 2000x300 screen also gets the smallest wheel.
	if (screenwidth < 481 || screenheight < 321){
	rect = new Rect(20,Screen.height-165,160,160);
	touchrect = new Rect(15,Screen.height-175,175,175);  }
	}
 
	public void Update() {
		// Moves back toward 0 at 250 degrees a second, and the int cast drops the fraction each
		// frame.
		if (returning) finalangle = (int) Mathf.MoveTowards(finalangle, 0, Time.deltaTime*250);
		int fingercount = Input.touchCount;
			for(int i=0; i<fingercount; i++) {
				Touch mytouch = Input.GetTouch(i);
				// Touch y counts up from the bottom but GUI rects count down from the top, so y is
				// flipped.
				Vector2 mypos = new Vector2(mytouch.position.x, Screen.height - mytouch.position.y);
                        /* CHECK PHASES */

				if(mytouch.phase == TouchPhase.Began) 
				{					
                                   if(touchrect.Contains(mypos) ) {
									returning = false;
									tpos1=mypos;
									fingerid = mytouch.fingerId;
									Vector2 t1 = tpos1-pivotpoint;
									angletpos1 = Mathf.Atan2(t1.y,t1.x)*Mathf.Rad2Deg;
									// Atan2 gives -180 to 180 degrees, and this maps the result
									// into 0 to 360.
									if (angletpos1 < 0) angletpos1 = 360 + angletpos1;
									angletpos1final = angletpos1;       
									}
				      if(!touchrect.Contains(mypos) && mytouch.fingerId == fingerid) 
				       fingerid = -1;
					}
				
				
				if (mytouch.phase == TouchPhase.Moved || mytouch.phase == TouchPhase.Stationary) 
				{
                                  if(touchrect.Contains(mypos) && mytouch.fingerId == fingerid ) {
									 tpos2=mypos;
									Vector2 t2 = tpos2-pivotpoint;
									angletpos2 = Mathf.Atan2(t2.y,t2.x)*Mathf.Rad2Deg;
									if (angletpos2 < 0) angletpos2 = 360 + angletpos2;
									angletpos2final = angletpos2;
									angletpos3final = angletpos2final-angletpos1final;
									// Wraps the change into -180 to 180 so that crossing 0 does
									// not spin the wheel; a move from 350 to 10 gives -340, which
									// becomes +20.
									if (angletpos3final > 180) angletpos3final = angletpos3final - 360f;
									if (angletpos3final < -180) angletpos3final = angletpos3final + 360f;
									finalangle = (int) (finalangle + angletpos3final * factor);
									// The next frame's change is measured from this position.
									angletpos1final = angletpos2final;
									finalangle = Mathf.Clamp(finalangle, -360, 360);
									} 
				}




                // also revert when we move off the wheel...  
					if (mytouch.phase != TouchPhase.Moved ||  mytouch.phase != TouchPhase.Stationary) { 
						if (mytouch.fingerId == fingerid && !touchrect.Contains(mypos) ) { 
						fingerid = -1;
						returning = true;
						}
					}
				
				
				
			    // While no finger owns the wheel, any touch inside touchrect claims it.
			    if (fingerid < 0) {
				   if(touchrect.Contains(mypos)){
				   returning = false;
				   fingerid = mytouch.fingerId;
				   // A finger that slid on from outside steers from where it is now, not from the
				   // angle an earlier gesture left.
				   Vector2 t1 = mypos-pivotpoint;
				   angletpos1final = Mathf.Atan2(t1.y,t1.x)*Mathf.Rad2Deg;
				   if (angletpos1final < 0) angletpos1final = 360 + angletpos1final;
				   }
				   }
				
				if (mytouch.phase == TouchPhase.Ended || mytouch.phase == TouchPhase.Canceled) if  (mytouch.fingerId == fingerid && 
								touchrect.Contains(mypos)) {				
				fingerid = -1;
				returning = true;
				}	
                }
		}
        
	public void OnGUI () {
		// Restoring the matrix afterward keeps the rotation limited to the wheel texture.
		Matrix4x4 savedMatrix =  GUI.matrix;
		GUIUtility.RotateAroundPivot(finalangle,pivotpoint);
		GUI.DrawTexture(rect,wheel);
		GUI.matrix=savedMatrix;
	}
}
