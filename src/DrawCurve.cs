/*
 * Turns a mouse or touch drag into a smoothed path. Raw samples go into a points line, and the
 * spline through them is rebuilt into a second, textured line on every accepted sample. A press
 * clears both lines and restores the drawing look. Samples closer than minPixelMove to the last
 * one are ignored. Releasing, or reaching maxPoints spline points, fades the path out and back in
 * with the finished texture.
 */
using System.Collections.Generic;
using DG.Tweening;
using Planes.Utilities;
using Vectrosity;
using UnityEngine;

public class DrawCurve : MonoBehaviour
{
    public int segments = 60;
    public int maxPoints = 5000;
    public float lineWidth = 4f;

    public Texture lineTexture;
    public Texture finishedLineTexture;

    public float minPixelMove = 5f;

    private VectorLine line;
    private VectorLine controlLine;

    private Vector3 previousPosition;

    private bool canDraw;

    private float sqrMinPixelMove;

    private void Awake()
    {
        sqrMinPixelMove = minPixelMove * minPixelMove;
    }

    void Start()
    {
        controlLine = new VectorLine("Control Line", new List<Vector3>(), 2f, LineType.Points) {color = new Color(0, 0.75f, 0.1f, 0.6f)};
        controlLine.Draw3D();

        line = new VectorLine("Curve", new List<Vector3>(), lineTexture, 5.0f, LineType.Continuous, Joins.Weld)
        {
            textureScale = 1f
        };
        line.Draw3D();
        // Looks up the line's object by its name so the curve renders on the Path sorting layer.
        GameObject.Find("Curve").GetComponent<MeshRenderer>().sortingLayerID = SortingLayer.NameToID("Path");
    }

    void Update()
    {
        // The threshold is kept squared so it can be compared to sqrMagnitude without a square
        // root. It is recomputed every frame, so changes to minPixelMove apply while running.
        sqrMinPixelMove = minPixelMove * minPixelMove;

        Vector3 inputPosition = CalculateMousePos();

        if (Input.GetMouseButtonDown(0))
        {
            ResetLine();
            SetDrawingState();
            previousPosition = inputPosition;
            canDraw = true;
        }
        else
        {
            // canDraw stays false once the cap is hit, so further dragging adds nothing until the
            // next press.
            if (Input.GetMouseButton(0) && (inputPosition - previousPosition).sqrMagnitude > sqrMinPixelMove && canDraw)
            {
                previousPosition = inputPosition;
                AddPoint(inputPosition);
                // This counts spline points, not samples. With segments 60, 83 samples give
                // 83*60+1 = 4981 points and the 84th gives 5041, which ends the drawing.
                if (line.points3.Count >= maxPoints)
                {
                    canDraw = false;
                    SetFinished();
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                // If the cap already finished the path, the release neither adds a point nor
                // finishes it a second time.
                if (canDraw)
                {
                    AddPoint(inputPosition);
                    SetFinished();
                }
            }
        }
    }

    void ResetLine()
    {
        DOTween.Kill(this);
        controlLine.points3.Clear();
        controlLine.Draw3D();
        line.points3.Clear();
        line.Draw3D();
    }

    void SetFinished()
    {
        Sequence mySequence = DOTween.Sequence().SetId(this);
        // Fades alpha to 0 over 0.1 seconds, swaps in the finished texture and width 5 while the
        // line is invisible, then fades back up to 0.7.
        mySequence.Append(DOTween.ToAlpha(() => line.color, x => line.color = x, 0f,.1f).OnComplete(() =>
        {
            line.texture = finishedLineTexture;
            line.lineWidth = 5f;
            line.Draw3D();
        }));
        mySequence.Append(DOTween.ToAlpha(() => line.color, x => line.color = x, 0.7f,.1f));
    }

    void SetDrawingState()
    {
        line.lineWidth = lineWidth;
        line.texture = lineTexture;
        // Raises alpha to 0.9 again after a finished path left it at 0.7.
        line.color = line.color.SetAlpha(.9f);
        line.Draw3D();
    }

    void AddPoint(Vector3 newPoint)
    {
        controlLine.points3.Add(newPoint);
        if (controlLine.points3.Count >= 2)
        {
            controlLine.Draw3D();
        }
        // Sized to segments per sample plus one. MakeSpline needs two points, so the first sample
        // only changes the size.
        line.Resize(controlLine.points3.Count * segments + 1);
        if (controlLine.points3.Count >= 2)
        {
            line.MakeSpline(controlLine.points3.ToArray(), controlLine.points3.Count * segments);
        }
        line.Draw3D();
    }

    static Vector3 CalculateMousePos()
    {
        Vector3 inputPosition = GetInputPosition();
        // Uses the camera's z distance as depth, so the result lies on the world z = 0 plane for a
        // camera facing along z.
        inputPosition.z = Mathf.Abs(Camera.main.transform.position.z);
        return Camera.main.ScreenToWorldPoint(inputPosition);
    }

    /// <summary>
    /// An active touch takes precedence over the mouse.
    /// </summary>
    static Vector3 GetInputPosition() { return Input.touchCount > 0 ? (Vector3)Input.touches[0].position : Input.mousePosition; }
}
