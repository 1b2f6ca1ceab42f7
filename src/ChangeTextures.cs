/*
 * Sizes and places the on-screen driving controls (gas, reverse and brake pedals, plus a joystick
 * and its bar) to suit the screen resolution at startup. Awake caches the screen size, reads the
 * control mode, hides the joystick pieces when that mode is non-zero, then calls changeTextures to
 * enlarge sizes and adjustTextures to position the pedals. Both methods use resolution tiers whose
 * conditions overlap, so on a large screen several tiers run one after another. Every change goes
 * through small helpers that edit a GUITexture's pixelInset.
 */
using UnityEngine;

[System.Serializable]
public class ChangeTextures : MonoBehaviour {
	
	public GUITexture gasPadal;
	public GUITexture reversePadal;
	public GUITexture joyStick;
	public GUITexture joyStickBar;
	public GUITexture brakePadal;
	
	public Texture gasPadalTexture;
	public Texture reversePadalTexture;
	
	public Texture joyStickTexture;
	public Texture joyStickBarTexture;
	
	public Texture brakePadalTexture;
	
	public int screenWidth;
	public int screenHeight;
	
	/// <summary>
	/// Read from the "Controls" preference: 0 keeps the joystick shown and scaled, and any other
	/// value hides it and skips its scaling.
	/// </summary>
	public int control;
	
	
	public virtual void Awake (){
		
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		
		// A missing key returns 0, so a fresh install starts in joystick mode.
		control = PlayerPrefs.GetInt("Controls");
		
		if(control != 0)
		{
			joyStick.enabled = false;
			joyStickBar.enabled = false;
		
		}
		
		// changeTextures works from the cached screen size, while adjustTextures reads Screen
		// directly.
		changeTextures();
		adjustTextures();
		
	}
	
	/// <summary>
	/// Rect is a struct, so the inset has to be copied, changed and assigned back for the change to
	/// take effect.
	/// </summary>
	private static void SetWidth (GUITexture texture, float width){
		Rect inset = texture.pixelInset;
		inset.width = width;
		texture.pixelInset = inset;
	}
	
	private static void SetHeight (GUITexture texture, float height){
		Rect inset = texture.pixelInset;
		inset.height = height;
		texture.pixelInset = inset;
	}
	
	private static void SetX (GUITexture texture, float x){
		Rect inset = texture.pixelInset;
		inset.x = x;
		texture.pixelInset = inset;
	}
	
	private static void SetY (GUITexture texture, float y){
		Rect inset = texture.pixelInset;
		inset.y = y;
		texture.pixelInset = inset;
	}

	public virtual void changeTextures (){
		
		// Tiers compound because each one multiplies the current inset. At 1920x1080 all three
		// tiers pass, so a pedal ends up 1.5 × 1.2 × 2.0 = 3.6 times its authored size. At 800x480
		// only this tier passes, giving 1.5 times.
		if((screenWidth > 480) || (screenHeight > 320) )
		{
			SetWidth(gasPadal, gasPadal.pixelInset.width*1.5f);
			SetHeight(gasPadal, gasPadal.pixelInset.height*1.5f);
			
			SetWidth(reversePadal, reversePadal.pixelInset.width*1.5f);
			SetHeight(reversePadal, reversePadal.pixelInset.height*1.5f);
		
			if(control == 0)
			{
				SetWidth(joyStick, joyStick.pixelInset.width*1.5f);
				SetHeight(joyStick, joyStick.pixelInset.height*1.5f);
				
				// In this tier the bar grows by 1.6 rather than the 1.5 used for the other
				// controls.
				SetWidth(joyStickBar, joyStickBar.pixelInset.width*1.6f);
				SetHeight(joyStickBar, joyStickBar.pixelInset.height*1.6f);
			
			}
				
			SetWidth(brakePadal, brakePadal.pixelInset.width*1.5f);
			SetHeight(brakePadal, brakePadal.pixelInset.height*1.5f);
			
		}
		
		if((screenWidth > 1000) || (screenHeight > 500))
		{
			SetWidth(gasPadal, gasPadal.pixelInset.width*1.2f);
			SetHeight(gasPadal, gasPadal.pixelInset.height*1.2f);
			
			SetWidth(reversePadal, reversePadal.pixelInset.width*1.2f);
			SetHeight(reversePadal, reversePadal.pixelInset.height*1.2f);
			
			if(control == 0)
			{
				SetWidth(joyStick, joyStick.pixelInset.width*1.2f);
				SetHeight(joyStick, joyStick.pixelInset.height*1.2f);
			
				SetWidth(joyStickBar, joyStickBar.pixelInset.width*1.2f);
				SetHeight(joyStickBar, joyStickBar.pixelInset.height*1.2f);
			
			}
				
			SetWidth(brakePadal, brakePadal.pixelInset.width*1.2f);
			SetHeight(brakePadal, brakePadal.pixelInset.height*1.2f);
			
		}
		
		if((screenWidth > 1900) || (screenHeight > 1000))
		{
			SetWidth(gasPadal, gasPadal.pixelInset.width*2.0f);
			SetHeight(gasPadal, gasPadal.pixelInset.height*2.0f);
			
			SetWidth(reversePadal, reversePadal.pixelInset.width*2.0f);
			SetHeight(reversePadal, reversePadal.pixelInset.height*2.0f);
		
			if(control == 0)
			{
				SetWidth(joyStick, joyStick.pixelInset.width*2.0f);
				SetHeight(joyStick, joyStick.pixelInset.height*2.0f);
				
				SetWidth(joyStickBar, joyStickBar.pixelInset.width*2.0f);
				SetHeight(joyStickBar, joyStickBar.pixelInset.height*2.0f);
			
			}
				
			SetWidth(brakePadal, brakePadal.pixelInset.width*2.0f);
			SetHeight(brakePadal, brakePadal.pixelInset.height*2.0f);
			
		}
	
	}
	
	
	/// <summary>
	/// Offsets are measured from the right edge, and heights are fixed. Later tiers overwrite
	/// earlier ones, so the last matching tier wins.
	/// </summary>
	public virtual void adjustTextures (){
		
		// This condition and the next can both hold. At 640x300, for example, both run and the
		// second one's positions stand.
		if((Screen.width < 481) || (Screen.height < 321) )
		{
		
			SetX(gasPadal, Screen.width - 70);
			SetY(gasPadal, 100);
			
			SetX(reversePadal, Screen.width - 150);
			SetY(reversePadal, 20);
			
			SetX(brakePadal, (Screen.width - 70));
			SetY(brakePadal, 20);
			
		}
		
		
		if((Screen.width > 480) || (Screen.height > 320) )
		{
		
			SetX(gasPadal, Screen.width - 120);
			SetY(gasPadal, 145);
			
			SetX(reversePadal, Screen.width - 235);
			SetY(reversePadal, 30);
			
			SetX(brakePadal, (Screen.width - 120));
			SetY(brakePadal, 30);
		
		}
		
		if((Screen.width > 1000) || (Screen.height > 500))
		{
			SetX(gasPadal, Screen.width - 130);
			SetY(gasPadal, 170);
			
			SetX(reversePadal, Screen.width - 260);
			SetY(reversePadal, 40);
			
			SetX(brakePadal, (Screen.width - 130));
			SetY(brakePadal, 40);
			
			
		}
		
		if((Screen.width > 1900) || (Screen.height > 1000))
		{
			
			SetX(gasPadal, Screen.width - 250);
			SetY(gasPadal, 300);
			
			SetX(reversePadal, Screen.width - 500);
			SetY(reversePadal, 40);
			
			SetX(brakePadal, (Screen.width - 250));
			SetY(brakePadal, 40);
			
			// Only the top tier moves the joystick, and only its x, whatever the control mode.
			SetX(joyStick, 110);
			
		
		}
		
	}
}
