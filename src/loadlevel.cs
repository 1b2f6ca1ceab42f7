/*
 * Ends a level when something collides with this object. It plays a sound, stops the vehicle's
 * sound, saves and captures the time from the static Score fields, and zeroes them. It then
 * freezes time and sets isLevelFinished. From then on OnGUI draws a "LEVEL COMPLETE" box with one
 * star image and CONTINUE and REPLAY buttons, which load the next or the same scene by build
 * index. The star is picked from time bands that depend on the scene index. Scenes up to 12 use
 * the time captured at the collision, and later scenes use a float stored in PlayerPrefs under
 * "Level N".
 */
using System;
using UnityScript.Lang;

[Serializable]
public class loadlevel : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Build index handed to LoadLevel, written just before each load.
	/// </summary>
	public int next_level;

	public UnityEngine.Rect windowRect;

	public KeyboardCarController player;

	public Score score;

	/// <summary>
	/// Time text without zero padding, so 1 minute 5 seconds reads "1 : 5".
	/// </summary>
	public string currentScore;

	public UnityEngine.Font MyFont;

	public UnityEngine.GUISkin mygui;

	public UnityEngine.GameObject vehicle;

	public UnityEngine.Texture2D star1;

	public UnityEngine.Texture2D star2;

	public UnityEngine.Texture2D star3;

	/// <summary>
	/// Time as a minutes.seconds float; it decides the star only for scenes up to 12.
	/// </summary>
	private float recentScore;

	/// <summary>
	/// Set only by a collision, and nothing here clears it. It starts false in each newly loaded
	/// scene, because loading creates a fresh component.
	/// </summary>
	private bool isLevelFinished;

	/// <summary>
	/// Time.timeScale and AudioListener.volume survive scene loads, so a level loaded after a
	/// finished run, or from the main menu after a pause, would otherwise start frozen or silent.
	/// </summary>
	public virtual void Start()
	{
		UnityEngine.Time.timeScale = 1;
		UnityEngine.AudioListener.volume = 1;
	}

	/// <summary>
	/// Any collision with this object's collider ends the level, whatever the other object is.
	/// </summary>
	public virtual void OnCollisionEnter(UnityEngine.Collision collision)
	{
		this.audio.Play();
		this.vehicle.audio.Stop();
		Score.saveScore();
		// Both time values are read here, before the next lines zero Score.minutes and
		// Score.seconds.
		this.currentScore = Score.minutes + " : " + Score.seconds;
		// The time is read as a float by joining the two values with a dot, the seconds in two
		// digits. For example, 0 minutes and 25 seconds gives "0.25", and 5 seconds "0.05".
		this.recentScore = UnityBuiltins.parseFloat(Score.minutes + "." + Score.seconds.ToString("00"));
		Score.minutes = 0;
		Score.seconds = 0;
		this.isLevelFinished = true;
		// A time scale of 0 halts physics and timed movement, but OnGUI keeps running, so the
		// end-of-level buttons still respond.
		UnityEngine.Time.timeScale = 0;
		Score.resetTimer();
	}

	public virtual void OnGUI()
	{
		UnityEngine.GUI.skin.box.font = this.MyFont;
		// Assigned on every GUI pass so that all the boxes and buttons below are drawn with mygui.
		UnityEngine.GUI.skin = this.mygui;
		if (this.isLevelFinished)
		{
			// The small layout needs both dimensions under the limits, so 1920x900 takes the large
			// layout.
			if (UnityEngine.Screen.width < 1900 && UnityEngine.Screen.height < 1000)
			{
				// The box starts 10 pixels left of where the star and buttons start, and it is 20
				// pixels wider, so they sit centred in it. At 1280x720 the box spans x 420 to 840.
				UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 220, UnityEngine.Screen.height / 2 - 200, 420, 420), "LEVEL COMPLETE");
				// Bands for scenes 0 to 12 are three stars under 0.3, two stars from 0.3 up to
				// 0.5, and one star from 0.5. With two-digit seconds, 0.25 (25 s) gets three stars
				// and 1.10 gets one. A score of 0 or less draws no star.
				if (UnityEngine.Application.loadedLevel <= 12)
				{
					if (!(this.recentScore <= 0) && !(this.recentScore >= 0.3f))
					{
						UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 210, UnityEngine.Screen.height / 2 - 150, 400, 90), this.star3);
					}
					else
					{
						if (!(this.recentScore < 0.3f) && !(this.recentScore >= 0.5f))
						{
							UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 210, UnityEngine.Screen.height / 2 - 150, 400, 90), this.star2);
						}
						else
						{
							if (!(this.recentScore < 0.5f))
							{
								UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 210, UnityEngine.Screen.height / 2 - 150, 400, 90), this.star1);
							}
						}
					}
				}
				// Scenes 13 to 24 read the stored float, for example key "Level 15". A missing key
				// returns 0 and draws no star. The bands are under 0.4, from 0.4 up to 1, and from
				// 1.
				if (UnityEngine.Application.loadedLevel > 12 && UnityEngine.Application.loadedLevel <= 24)
				{
					if (!(UnityEngine.PlayerPrefs.GetFloat("Level " + UnityEngine.Application.loadedLevel) <= 0) && !(UnityEngine.PlayerPrefs.GetFloat("Level " + UnityEngine.Application.loadedLevel) >= 0.4f))
					{
						UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 210, UnityEngine.Screen.height / 2 - 150, 400, 90), this.star3);
					}
					else
					{
						if (!(UnityEngine.PlayerPrefs.GetFloat("Level " + UnityEngine.Application.loadedLevel) < 0.4f) && !(UnityEngine.PlayerPrefs.GetFloat("Level " + UnityEngine.Application.loadedLevel) >= 1f))
						{
							UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 210, UnityEngine.Screen.height / 2 - 150, 400, 90), this.star2);
						}
						else
						{
							if (!(UnityEngine.PlayerPrefs.GetFloat("Level " + UnityEngine.Application.loadedLevel) < 1f))
							{
								UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 210, UnityEngine.Screen.height / 2 - 150, 400, 90), this.star1);
							}
						}
					}
				}
				// Scenes after 24 use wider bands: under 2, from 2 up to 3, and from 3.
				if (UnityEngine.Application.loadedLevel > 24)
				{
					if (!(UnityEngine.PlayerPrefs.GetFloat("Level " + UnityEngine.Application.loadedLevel) <= 0) && !(UnityEngine.PlayerPrefs.GetFloat("Level " + UnityEngine.Application.loadedLevel) >= 2f))
					{
						UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 210, UnityEngine.Screen.height / 2 - 150, 400, 90), this.star3);
					}
					else
					{
						if (!(UnityEngine.PlayerPrefs.GetFloat("Level " + UnityEngine.Application.loadedLevel) < 2f) && !(UnityEngine.PlayerPrefs.GetFloat("Level " + UnityEngine.Application.loadedLevel) >= 3f))
						{
							UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 210, UnityEngine.Screen.height / 2 - 150, 400, 90), this.star2);
						}
						else
						{
							if (!(UnityEngine.PlayerPrefs.GetFloat("Level " + UnityEngine.Application.loadedLevel) < 3f))
							{
								UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 210, UnityEngine.Screen.height / 2 - 150, 400, 90), this.star1);
							}
						}
					}
				}
				// CONTINUE loads the following build index, so scene 7 goes to 8. It sits 20
				// pixels below REPLAY, which spans from 50 pixels above the centre to 70 below it.
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 210, UnityEngine.Screen.height / 2 + 90, 400, 120), "CONTINUE"))
				{
					this.next_level = UnityEngine.Application.loadedLevel + 1;
					UnityEngine.Application.LoadLevel(this.next_level);
				}
				// Reloading the same scene resets the finished flag, and Start restores the time
				// scale and volume.
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 210, UnityEngine.Screen.height / 2 - 50, 400, 120), "REPLAY"))
				{
					this.next_level = UnityEngine.Application.loadedLevel;
					UnityEngine.Application.LoadLevel(this.next_level);
				}
			}
			else
			{
				// The 800-pixel box is centred exactly: at 1920x1080 it spans x 560 to 1360 and y
				// 140 to 940.
				UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 400, UnityEngine.Screen.height / 2 - 400, 800, 800), "LEVEL COMPLETE");
				// Uses the same bands as the small layout, drawn with a 600 by 150 star.
				if (UnityEngine.Application.loadedLevel <= 12)
				{
					if (!(this.recentScore <= 0) && !(this.recentScore >= 0.3f))
					{
						UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 300, UnityEngine.Screen.height / 2 - 300, 600, 150), this.star3);
					}
					else
					{
						if (!(this.recentScore < 0.3f) && !(this.recentScore >= 0.5f))
						{
							UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 300, UnityEngine.Screen.height / 2 - 300, 600, 150), this.star2);
						}
						else
						{
							if (!(this.recentScore < 0.5f))
							{
								UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 300, UnityEngine.Screen.height / 2 - 300, 600, 150), this.star1);
							}
						}
					}
				}
				// Uses the same stored-value bands as for scenes 13 to 24 in the small layout.
				if (UnityEngine.Application.loadedLevel > 12 && UnityEngine.Application.loadedLevel <= 24)
				{
					if (!(UnityEngine.PlayerPrefs.GetFloat("Level " + UnityEngine.Application.loadedLevel) <= 0) && !(UnityEngine.PlayerPrefs.GetFloat("Level " + UnityEngine.Application.loadedLevel) >= 0.4f))
					{
						UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 300, UnityEngine.Screen.height / 2 - 300, 600, 150), this.star3);
					}
					else
					{
						if (!(UnityEngine.PlayerPrefs.GetFloat("Level " + UnityEngine.Application.loadedLevel) < 0.4f) && !(UnityEngine.PlayerPrefs.GetFloat("Level " + UnityEngine.Application.loadedLevel) >= 1f))
						{
							UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 300, UnityEngine.Screen.height / 2 - 300, 600, 150), this.star2);
						}
						else
						{
							if (!(UnityEngine.PlayerPrefs.GetFloat("Level " + UnityEngine.Application.loadedLevel) < 1f))
							{
								UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 300, UnityEngine.Screen.height / 2 - 300, 600, 150), this.star1);
							}
						}
					}
				}
				// Uses the same bands of 2 and 3 as the small layout.
				if (UnityEngine.Application.loadedLevel > 24)
				{
					if (!(UnityEngine.PlayerPrefs.GetFloat("Level " + UnityEngine.Application.loadedLevel) <= 0) && !(UnityEngine.PlayerPrefs.GetFloat("Level " + UnityEngine.Application.loadedLevel) >= 2f))
					{
						UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 300, UnityEngine.Screen.height / 2 - 300, 600, 150), this.star3);
					}
					else
					{
						if (!(UnityEngine.PlayerPrefs.GetFloat("Level " + UnityEngine.Application.loadedLevel) < 2f) && !(UnityEngine.PlayerPrefs.GetFloat("Level " + UnityEngine.Application.loadedLevel) >= 3f))
						{
							UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 300, UnityEngine.Screen.height / 2 - 300, 600, 150), this.star2);
						}
						else
						{
							if (!(UnityEngine.PlayerPrefs.GetFloat("Level " + UnityEngine.Application.loadedLevel) < 3f))
							{
								UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 300, UnityEngine.Screen.height / 2 - 300, 600, 150), this.star1);
							}
						}
					}
				}
				// CONTINUE spans from 140 to 340 pixels below the centre, 20 pixels under REPLAY.
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 350, UnityEngine.Screen.height / 2 + 140, 700, 200), "CONTINUE"))
				{
					this.next_level = UnityEngine.Application.loadedLevel + 1;
					UnityEngine.Application.LoadLevel(this.next_level);
				}
				// REPLAY spans from 80 pixels above the centre to 120 below it, just under the
				// star, which ends 150 above the centre.
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 350, UnityEngine.Screen.height / 2 - 80, 700, 200), "REPLAY"))
				{
					this.next_level = UnityEngine.Application.loadedLevel;
					UnityEngine.Application.LoadLevel(this.next_level);
				}
			}
		}
	}
}
