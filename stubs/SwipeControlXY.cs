// Replaces the outside swipe-input script that ImageDisplayXYHorizontal drives, written from that
// caller alone. A touch that begins inside activeArea drags the value along x; on release it
// settles on a whole value within 0..maxValue; a tap on an edge rect steps one; smoothValue, which
// the display draws, eases after the value each frame. Only x moves.
using UnityEngine;

public class SwipeControlXY : MonoBehaviour
{
    public Vector2 pxDistBetweenValues;
    public Vector2 maxValue;
    public Vector2 smoothValue;
    public Matrix4x4 matrix = Matrix4x4.identity;
    public Rect activeArea;
    public Rect leftEdgeRectForClickSwitch;
    public Rect rightEdgeRectForClickSwitch;
    private Vector2 value;
    private int fingerId = -1;
    private bool dragged;

    public void SetActiveArea(Rect area) => activeArea = area;

    /// <summary>The outer quarter of the area on each side.</summary>
    public void CalculateEdgeRectsFromActiveArea(Rect area)
    {
        leftEdgeRectForClickSwitch = new Rect(area.x, area.y, area.width / 4, area.height);
        rightEdgeRectForClickSwitch = new Rect(area.x + area.width * 3 / 4, area.y, area.width / 4, area.height);
    }

    /// <summary>Starts on the value shown, within range.</summary>
    public void Setup() => value.x = smoothValue.x = Settle(smoothValue.x);

    private float Settle(float x) => Mathf.Clamp(Mathf.Round(x), 0, maxValue.x);

    public void Update()
    {
        foreach (var touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began && fingerId < 0 && activeArea.Contains(ToMatrixSpace(touch.position)))
            {
                fingerId = touch.fingerId;
                dragged = false;
            }
            if (touch.fingerId != fingerId) continue;
            if (touch.phase == TouchPhase.Moved)
            {
                // Dragging left moves on towards the next picture.
                value.x -= (ToMatrixSpace(touch.position).x - ToMatrixSpace(touch.position - touch.deltaPosition).x) / pxDistBetweenValues.x;
                dragged = true;
            }
            else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                var end = ToMatrixSpace(touch.position);
                if (touch.phase == TouchPhase.Ended && !dragged && leftEdgeRectForClickSwitch.Contains(end)) value.x -= 1;
                if (touch.phase == TouchPhase.Ended && !dragged && rightEdgeRectForClickSwitch.Contains(end)) value.x += 1;
                value.x = Settle(value.x);
                fingerId = -1;
            }
        }
        smoothValue.x = Mathf.MoveTowards(smoothValue.x, value.x, 0.2f);
    }

    /// <summary>A touch into GUI space (y from the top), then back through the matrix's move and turn.</summary>
    private Vector2 ToMatrixSpace(Vector2 touch)
    {
        float x = touch.x - matrix[0, 3], y = Screen.height - touch.y - matrix[1, 3];
        return new Vector2(matrix[0, 0] * x + matrix[1, 0] * y, matrix[0, 1] * x + matrix[1, 1] * y);
    }
}
