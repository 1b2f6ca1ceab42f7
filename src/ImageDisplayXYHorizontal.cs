/*
 * Shows a swipeable horizontal strip of level images with Unity's immediate-mode GUI on menu
 * scenes 30, 31 and 32. Start swaps each img entry for an imgStar1, imgStar2 or imgStar3 texture
 * chosen by that level's saved score. Awake sizes imgRect to the screen and configures the
 * SwipeControlXY. OnGUI then draws through a translate/rotate matrix that it shares with the swipe
 * control, so drawing and input use the same transform. The swipe control's smoothValue.x is a
 * fractional page index that drives both image placement and the cross-fade, and clicking the
 * centred image loads its level.
 */
using System;
using UnityEngine;

[Serializable]
public class ImageDisplayXYHorizontal : MonoBehaviour
{
    public SwipeControlXY swipeCtrl;
    public Texture2D[] img = new Texture2D[0x0];
    public Texture2D[] imgStar1 = new Texture2D[0x0];
    public Texture2D[] imgStar2 = new Texture2D[0x0];
    public Texture2D[] imgStar3 = new Texture2D[0x0];
    public Rect imgRect;
    public bool centerMatrixOnScreen = true;
    public Vector3 matrixPosition = Vector3.zero;
    private Vector3 prevMatrixPosition;
    public float matrixAngle;
    private float previousAngle;
    private Quaternion quat = Quaternion.identity;
    private Matrix4x4 matrix;
    public bool expandInputAreaToFullWidth;
    public bool displayAll;
    public Vector2 dotRelativeCenterPos;
    public bool debug;
    public GUIStyle debugBoxStyle;

    public virtual void Start()
    {
        // Each menu scene reads its own run of saved scores: scene 30 starts at key "Level 1",
        // scene 31 at "Level 13" and scene 32 at "Level 25", with index i added. Only a score
        // above zero swaps the image; zero, a negative score or a missing key (GetFloat then
        // returns 0) keeps the inspector texture. The three imgStar arrays need at least as many
        // entries as img.
        if (Application.loadedLevel == 0x1e)
        {
            Debug.Log("Application level is 30");
            for (var i = 0x0; i < this.img.Length; i++)
            {
                Debug.Log("Score of level 30 " + PlayerPrefs.GetFloat("Level " + (i + 0x1)));
                // Bands for scene 30: above 0 and below 0.3 picks imgStar3, 0.3 up to 0.5 picks
                // imgStar2, and 0.5 or more picks imgStar1. For example, a score of 0.4 selects
                // imgStar2.
                if ((PlayerPrefs.GetFloat("Level " + (i + 0x1)) > 0x0) && (PlayerPrefs.GetFloat("Level " + (i + 0x1)) < 0.3F))
                {
                    this.img[i] = this.imgStar3[i];
                }
                else
                {
                    if ((PlayerPrefs.GetFloat("Level " + (i + 0x1)) >= 0.3F) && (PlayerPrefs.GetFloat("Level " + (i + 0x1)) < 0.5F))
                    {
                        this.img[i] = this.imgStar2[i];
                    }
                    else
                    {
                        if (PlayerPrefs.GetFloat("Level " + (i + 0x1)) >= 0.5F)
                        {
                            this.img[i] = this.imgStar1[i];
                        }
                    }
                }
            }
        }
        else
        {
            if (Application.loadedLevel == 0x1f)
            {
                Debug.Log("Application level is 31");
                for (var i = 0x0; i < this.img.Length; i++)
                {
                    // Same scheme with the band edges at 0.4 and 1.0, so img[0] here reflects key
                    // "Level 13".
                    if ((PlayerPrefs.GetFloat("Level " + (i + 0xd)) > 0x0) && (PlayerPrefs.GetFloat("Level " + (i + 0xd)) < 0.4F))
                    {
                        this.img[i] = this.imgStar3[i];   
                    }
                    else
                    {
                        if ((PlayerPrefs.GetFloat("Level " + (i + 0xd)) >= 0.4F) && (PlayerPrefs.GetFloat("Level " + (i + 0xd)) < 1.0F))
                        {
                            this.img[i] = this.imgStar2[i];
                        }
                        else
                        {
                            if (PlayerPrefs.GetFloat("Level " + (i + 0xd)) >= 1.0F)
                            {
                                this.img[i] = this.imgStar1[i];
                            }
                        }
                    }
                }
            }
            else
            {
                if (Application.loadedLevel == 0x20)
                {
                    Debug.Log("Application level is 32");
                    for (var i = 0x0; i < this.img.Length; i++)
                    {
                        // Band edges are 2.0 and 3.0. For example, key "Level 26" scored 2.5 sets
                        // img[1] to imgStar2[1].
                        if ((PlayerPrefs.GetFloat("Level " + (i + 0x19)) > 0x0) && (PlayerPrefs.GetFloat("Level " + (i + 0x19)) < 2.0F))
                        {
                            this.img[i] = this.imgStar3[i];
                        }
                        else
                        {
                            if ((PlayerPrefs.GetFloat("Level " + (i + 0x19)) >= 2.0F) && (PlayerPrefs.GetFloat("Level " + (i + 0x19)) < 3.0F))
                            {
                                this.img[i] = this.imgStar2[i];
                            }
                            else
                            {
                                if (PlayerPrefs.GetFloat("Level " + (i + 0x19)) >= 3.0F)
                                {
                                    this.img[i] = this.imgStar1[i];
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public virtual void Awake()
    {
        // Falls back to a SwipeControlXY on the same GameObject when none is assigned in the
        // inspector.
        if (!this.swipeCtrl)
        {
            this.swipeCtrl = (SwipeControlXY) this.gameObject.GetComponent("SwipeControlXY");
        }
        // The size checks run smallest first and each later match overwrites the earlier one, so
        // the largest fitting size wins. For example, 1280x720 passes the first two checks and
        // gets a 400x400 rect centred on the origin. A screen no wider than 600 or no taller than
        // 400 keeps the inspector imgRect.
        if ((Screen.width > 0x258) && (Screen.height > 0x190))
        {
            this.imgRect = new Rect(-128.0F, -128.0F, 256, 256);
        }
        if ((Screen.width > 0x3e8) && (Screen.height > 0x24e))
        {
            this.imgRect = new Rect(-200.0F, -200.0F, 400, 400);
        }
        if ((Screen.width > 0x77e) && (Screen.height > 0x3f2))
        {
            this.imgRect = new Rect(-256.0F, -256.0F, 512, 512);
        }
        // One swipe step equals the pixel width of the first texture, and the highest value is the
        // last page index, so img needs at least one entry.
        this.swipeCtrl.pxDistBetweenValues.x = this.img[0x0].width;
        this.swipeCtrl.maxValue.x = this.img.Length - 0x1;
        // Coordinates are relative to the matrix origin, so -Screen.width/2 reaches the left
        // screen edge when the matrix is centred.
        if (this.expandInputAreaToFullWidth)
        {
            this.swipeCtrl.SetActiveArea(new Rect(-Screen.width * 0.5F, this.imgRect.y, Screen.width, this.imgRect.height));
        }
        else
        {
            this.swipeCtrl.SetActiveArea(this.imgRect);
        }
        this.swipeCtrl.CalculateEdgeRectsFromActiveArea(this.imgRect);
        this.swipeCtrl.Setup();
        // A zero offset defaults to 14 px below the image's bottom edge. The offset is then turned
        // into a position measured from the image centre; for example, a 400 rect at -200 gives
        // (0, 214).
        if (this.dotRelativeCenterPos == Vector2.zero)
        {
            this.dotRelativeCenterPos.y = (this.imgRect.height * 0.5F) + 14;
        }
        this.dotRelativeCenterPos = new Vector2((this.imgRect.x + (this.imgRect.width * 0.5F)) + this.dotRelativeCenterPos.x, (this.imgRect.y + (this.imgRect.height * 0.5F)) + this.dotRelativeCenterPos.y);
        // Moves the origin to the screen centre, where imgRect's negative corner centres the
        // image. The value is added to any inspector offset and rounded to whole pixels.
        if (this.centerMatrixOnScreen)
        {
            this.matrixPosition.x += Mathf.Round(Screen.width * 0.5F);
            this.matrixPosition.y += Mathf.Round(Screen.height * 0.5F);
        }
    }

    public virtual void OnGUI()
    {
        // Rebuilds the matrix only on change and passes it to swipeCtrl, so its hit areas
        // transform exactly like the drawing.
        if (this.matrixAngle != this.previousAngle || this.matrixPosition != this.prevMatrixPosition)
        {
            this.quat.eulerAngles = new Vector3(0, 0, this.matrixAngle);
            this.previousAngle = this.matrixAngle;
            this.matrix = Matrix4x4.TRS(this.matrixPosition, this.quat, Vector3.one);
            this.prevMatrixPosition = this.matrixPosition;
            this.swipeCtrl.matrix = this.matrix;
        }
        // GUI.matrix only affects later GUI calls, so it is set again on every OnGUI pass.
        GUI.matrix = this.matrix;
        // The distance from the nearest page lies in [-0.5, 0.5]. For example, smoothValue 2.3
        // gives offset 0.3, so page 2 is shifted left by 0.3 widths.
        var smoothValueOffset = this.swipeCtrl.smoothValue.x - Mathf.Round(this.swipeCtrl.smoothValue.x);
        var startPosX = this.imgRect.x - (smoothValueOffset * this.imgRect.width);
        // This mode lays out every page side by side, slid by smoothValue times the width, with no
        // fading and no click handling.
        if (this.displayAll)
        {
            for (var i = 0x0; i < this.img.Length; i++)
            {
                GUI.DrawTexture(new Rect((this.imgRect.x + (this.imgRect.width * i)) - (this.swipeCtrl.smoothValue.x * this.imgRect.width), this.imgRect.y, this.imgRect.width, this.imgRect.height), this.img[i]);
            }
        }
        else
        {
            // The centred page is drawn only while the rounded index is a valid page, and it fades
            // as it moves off centre; at 2.3 its alpha is 0.7.
            if ((Mathf.Round(this.swipeCtrl.smoothValue.x) >= 0) && (Mathf.Round(this.swipeCtrl.smoothValue.x) < this.img.Length))
            {
                var guiColor = GUI.color;
                guiColor.a = 1 - Mathf.Abs(smoothValueOffset);
                GUI.color = guiColor;
                if (GUI.Button(new Rect(startPosX, this.imgRect.y, this.imgRect.width, this.imgRect.height), this.img[(int) Mathf.Round(this.swipeCtrl.smoothValue.x)], string.Empty))
                {
                    // A click starts the level shown, with the pages mapped as in Start.
                    Application.LoadLevel((((Application.loadedLevel - 0x1e) * 0xc) + 0x1) + ((int) Mathf.Round(this.swipeCtrl.smoothValue.x)));
                }
            }
            var previousColor = GUI.color;
            // The previous page shows only for a negative offset. For example, 1.7 rounds to 2
            // with offset -0.3, so page 1 is drawn at alpha 0.3 one width to the left.
            previousColor.a = -smoothValueOffset;
            GUI.color = previousColor;
            if ((GUI.color.a > 0) && ((Mathf.Round(this.swipeCtrl.smoothValue.x) - 1) >= 0) && ((Mathf.Round(this.swipeCtrl.smoothValue.x) - 1) < this.img.Length))
            {
                GUI.DrawTexture(new Rect(startPosX - this.imgRect.width, this.imgRect.y, this.imgRect.width, this.imgRect.height), this.img[(int) (Mathf.Round(this.swipeCtrl.smoothValue.x) - 1)]);
            }
            var nextColor = GUI.color;
            // Mirror case: at 2.3, page 3 is drawn at alpha 0.3 one width to the right.
            nextColor.a = smoothValueOffset;
            GUI.color = nextColor;
            if ((GUI.color.a > 0) && ((Mathf.Round(this.swipeCtrl.smoothValue.x) + 1) < this.img.Length) && ((Mathf.Round(this.swipeCtrl.smoothValue.x) + 1) >= 0))
            {
                GUI.DrawTexture(new Rect(startPosX + this.imgRect.width, this.imgRect.y, this.imgRect.width, this.imgRect.height), this.img[(int) (Mathf.Round(this.swipeCtrl.smoothValue.x) + 1)]);
            }
            // Restores full opacity so GUI drawn after this pass is not left translucent.
            var opaqueColor = GUI.color;
            opaqueColor.a = 1F;
            GUI.color = opaqueColor;
        }
                // The debug boxes are drawn in matrix space so they line up with the transformed
                // images and swipe areas.
                if (this.debug)
        {
            GUI.Box(new Rect(-2, -2, 0x4, 0x4), GUIContent.none, this.debugBoxStyle);
            GUI.Box(this.imgRect, "imgRect with matrix", this.debugBoxStyle);
            GUI.Box(this.swipeCtrl.leftEdgeRectForClickSwitch, "<<", this.debugBoxStyle);
            GUI.Box(this.swipeCtrl.rightEdgeRectForClickSwitch, ">>", this.debugBoxStyle);
            GUI.Box(this.swipeCtrl.activeArea, "activeArea", this.debugBoxStyle);
            // Switches back to identity so the labels follow the mouse in screen space, where GUI
            // y counts down from the top while Input y counts up.
            GUI.matrix = Matrix4x4.identity;
            GUI.Label(new Rect(Input.mousePosition.x + 15, (Screen.height - Input.mousePosition.y) - 15, 200, 100), "screen-mouse: " + Input.mousePosition.x + ", " + Input.mousePosition.y + "\nscreen-touch + gui: " + Input.mousePosition.x + ", " + (Screen.height - Input.mousePosition.y));
            // Takes the mouse position relative to the screen centre, transforms it through the
            // swipe matrix, then shifts it back by half the screen size.
            var guiMousePosLocal = new Vector3(Input.mousePosition.x - (Screen.width * 0.5F), Input.mousePosition.y - (Screen.height * 0.5F), 0);
            var touchPos = this.swipeCtrl.matrix.MultiplyPoint3x4(guiMousePosLocal);
            var offsetTouchPos = new Vector2(touchPos.x - (Screen.width * 0.5F), touchPos.y - (Screen.height * 0.5F));
            var offsetTouchPosFlipped = new Vector2(touchPos.x - (Screen.width * 0.5F), (Screen.height - touchPos.y) - (Screen.height * 0.5F));
            GUI.Label(new Rect(Input.mousePosition.x + 15, (Screen.height - Input.mousePosition.y) + 15, 200, 100), "matrix-mouse: " + Mathf.Round(offsetTouchPos.x) + ", " + Mathf.Round(offsetTouchPos.y) + "\nmatrix-touch + gui: " + Mathf.Round(offsetTouchPosFlipped.x) + ", " + Mathf.Round(offsetTouchPosFlipped.y));
        }
    }

    public virtual void Main()
    {
    }
}
