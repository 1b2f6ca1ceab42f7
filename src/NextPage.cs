/*
 * Forward button for the level menu pages. A new single touch on the nextPage GUITexture steps
 * from scene 30 to 31, or from 31 to 32, and Escape returns to scene 0.
 */
using System;
using UnityEngine;

[Serializable]
public class NextPage : MonoBehaviour
{
    public GUITexture nextPage;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Only one touch in its Began phase counts, so a held finger does not reload the scene. On
        // any other scene the tap does nothing.
        if (Input.touchCount == 0x1)
        {
            var touch = Input.touches[0x0];
            if ((touch.phase == TouchPhase.Began) && nextPage.HitTest(touch.position))
            {
                if (Application.loadedLevel == 0x1e)
                {
                    Application.LoadLevel(0x1f);
                }
                else
                {
                    if (Application.loadedLevel == 0x1f)
                    {
                        Application.LoadLevel(0x20);
                    }
                }
            }
        }
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(0x0);
        }
    }

    public virtual void Main()
    {
    }
}
