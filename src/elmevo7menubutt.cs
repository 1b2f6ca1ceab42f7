/*
 * Draws three image buttons near the bottom corners of the screen on every GUI pass. A click plays
 * this object's audio source and opens an external page through Application.OpenURL. The layout is
 * chosen from the current screen size on each pass, so it follows resolution changes without
 * keeping any state.
 */
using System;

[Serializable]
public class elmevo7menubutt : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D facebook;

	public UnityEngine.Texture2D twitter;

	public UnityEngine.Texture2D rate;

	public virtual void OnGUI()
	{
		// The large layout needs both dimensions over the limits: 1920x1080 takes it, while
		// 1920x1000 gets the small one.
		if (UnityEngine.Screen.width > 1910 && UnityEngine.Screen.height > 1010)
		{
			// At width 1920 the facebook button spans x 1620 to 1740 and twitter spans 1780 to
			// 1900, 20 pixels from the right edge.
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width - 300, UnityEngine.Screen.height - 150, 120, 120), this.facebook, string.Empty))
			{
				this.audio.Play();
				UnityEngine.Application.OpenURL("http://www.facebook.com/pages/ExampleStudio/000000000000000");
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width - 140, UnityEngine.Screen.height - 150, 120, 120), this.twitter, string.Empty))
			{
				this.audio.Play();
				UnityEngine.Application.OpenURL("https://twitter.com/examplestudio");
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(50, UnityEngine.Screen.height - 150, 120, 120), this.rate, string.Empty))
			{
				this.audio.Play();
				UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racinggame&hl=en");
			}
		}
		else
		{
			// Small layout with 90-pixel buttons, used on every screen the large layout is not.
			if (UnityEngine.Screen.width <= 1910 || UnityEngine.Screen.height <= 1010)
			{
				// The two right-hand buttons sit 10 pixels apart: at width 1280 they span x 1060
				// to 1150 and 1160 to 1250.
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width - 220, UnityEngine.Screen.height - 120, 90, 90), this.facebook, string.Empty))
				{
					this.audio.Play();
					UnityEngine.Application.OpenURL("http://www.facebook.com/pages/ExampleStudio/000000000000000");
				}
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width - 120, UnityEngine.Screen.height - 120, 90, 90), this.twitter, string.Empty))
				{
					this.audio.Play();
					UnityEngine.Application.OpenURL("https://twitter.com/examplestudio");
				}
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(40, UnityEngine.Screen.height - 120, 90, 90), this.rate, string.Empty))
				{
					this.audio.Play();
					UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racinggame&hl=en");
				}
			}
		}
	}
}
