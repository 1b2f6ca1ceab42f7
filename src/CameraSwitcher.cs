using System;
using UnityEngine;
[Serializable]
public class CameraSwitcher : MonoBehaviour
{
    public Camera cameraMain;
    public Camera camera2;
    public GUITexture button;

    public CameraSwitcher()
    {
    }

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
            button.pixelInset = rect;
            // Rect is a struct, so each change is made on a copy and only takes effect once it is
            // assigned back to pixelInset.
            rect = button.pixelInset;
            rect.x = Screen.width - 100;
            button.pixelInset = rect;
        }
        if (Screen.width > 1000 && Screen.height > 590)
        {
            Rect rect = button.pixelInset;
            rect.y = Screen.height - 200;
            button.pixelInset = rect;
            rect = button.pixelInset;
            rect.x = Screen.width - 150;
            button.pixelInset = rect;
            float width = button.pixelInset.width * 1.5f;
            rect = button.pixelInset;
            rect.width = width;
            button.pixelInset = rect;
            float height = button.pixelInset.height * 1.5f;
            rect = button.pixelInset;
            rect.height = height;
            button.pixelInset = rect;
        }
        // Screens over 1900x1000 also passed both earlier checks, so x and y end up set here while
        // the size compounds: a 100 px wide button becomes 100 * 1.5 * 1.8 = 270 px.
        if (Screen.width > 1900 && Screen.height > 1000)
        {
            Rect rect = button.pixelInset;
            rect.y = Screen.height - 300;
            button.pixelInset = rect;
            rect = button.pixelInset;
            rect.x = Screen.width - 250;
            button.pixelInset = rect;
            float width = button.pixelInset.width * 1.8f;
            rect = button.pixelInset;
            rect.width = width;
            button.pixelInset = rect;
            float height = button.pixelInset.height * 1.8f;
            rect = button.pixelInset;
            rect.height = height;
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
