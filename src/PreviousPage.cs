/*
 * Back button for the level menu pages. A new single touch on the previousPage GUITexture steps
 * from scene 31 to 30, or from 32 to 31, and Escape returns to scene 0.
 */
using System;
using UnityEngine;

[Serializable]
public class PreviousPage : MonoBehaviour
{
    public GUITexture previousPage;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Only one touch in its Began phase counts, so a held finger does not reload the scene. On
        // scene 30 the tap does nothing.
        if (Input.touchCount == 0x1)
        {
            var touch = Input.touches[0x0];
            if ((touch.phase == TouchPhase.Began) && previousPage.HitTest(touch.position))
            {
                if (Application.loadedLevel == 0x1f)
                {
                    Application.LoadLevel(0x1e);   
                }
                else
                {
                    if (Application.loadedLevel == 0x20)
                    {
                        Application.LoadLevel(0x1f);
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
