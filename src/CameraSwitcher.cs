using System;
using UnityEngine;
[Serializable]
public class CameraSwitcher : MonoBehaviour
{
    public Camera cameraMain;
    public Camera camera2;
    public GUITexture button;

    public virtual void Start()
    {
        cameraMain.enabled = true;
        camera2.enabled = false;
        button.enabled = false;
        if (Screen.width > 600 && Screen.height > 400)
        {
            // size and position of the button on various screens (this is just a basic cross-platform support example, more sophisticated scaling is suggested for real apps)           
            Rect rect = button.pixelInset;
            rect.y = Screen.height - 150;
            rect.x = Screen.width - 100;
            // Rect is a struct, so the changes are made on a copy and only take effect once it is
            // assigned back to pixelInset.
            button.pixelInset = rect;
        }
        if (Screen.width > 1000 && Screen.height > 590)
        {
            Rect rect = button.pixelInset;
            rect.y = Screen.height - 200;
            rect.x = Screen.width - 150;
            rect.width = rect.width * 1.5f;
            rect.height = rect.height * 1.5f;
            button.pixelInset = rect;
        }
        // Screens over 1900x1000 also passed both earlier checks, so x and y end up set here while
        // the size compounds: a 100 px wide button becomes 100 * 1.5 * 1.8 = 270 px.
        if (Screen.width > 1900 && Screen.height > 1000)
        {
            Rect rect = button.pixelInset;
            rect.y = Screen.height - 300;
            rect.x = Screen.width - 250;
            rect.width = rect.width * 1.8f;
            rect.height = rect.height * 1.8f;
            button.pixelInset = rect;
        }
    }

    public virtual void OnTriggerEnter(Collider thing)
    {
        if (thing.tag == "changecam")
        {
            button.enabled = true;
        }
    }

    public virtual void OnTriggerExit(Collider thing)
    {
        // Any collider leaving resets the cameras and button, not only ones tagged "changecam".
        button.enabled = false;
        cameraMain.enabled = true;
        camera2.enabled = false;
    }

    public virtual void Update()
    {
        // Exactly one touch is required, so a tap made while a second finger is down is ignored.
        if (Input.touchCount == 1){//checks for touch
			Touch touch = Input.touches[0];//adress the first finger using touch screen
			// Only the Began phase counts, so holding a finger on the button switches once and
			// does not re-fire every frame.
			if (touch.phase == TouchPhase.Began && button.HitTest(touch.position)) {// check if button pressed
				camera2.enabled = true;
                cameraMain.enabled = false;
			}
		}
    }
}
