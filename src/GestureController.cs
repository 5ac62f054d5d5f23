using System.Collections.Generic;
using UnityEngine;
using PDollarGestureRecognizer;

/// <summary>
/// Records the pointer while a gesture is drawn and classifies the line against the preset gestures.
/// </summary>
public class GestureController : MonoBehaviour
{
    public float minLineLength = 50f;
    public string message = "";
    public float score;

    private List<Gesture> trainingSet = new List<Gesture>();
    private List<Point> points = new List<Point>();
    private Vector2 lastPos;
    private float lineLength;
    private bool isDrawing;

    void Start()
    {
        TextAsset[] gesturesXml = Resources.LoadAll<TextAsset>("GestureSet/10-stylus-MEDIUM/");
        foreach (TextAsset gestureXml in gesturesXml)
            trainingSet.Add(GestureIO.ReadGestureFromXML(gestureXml.text));
    }

    void Update()
    {
        if (isDrawing)
        {
            Vector2 pos = Input.mousePosition;
            if (points.Count > 0)
            {
                lineLength += (pos - lastPos).magnitude;
            }
            lastPos = pos;
            // Screen y points up and the preset gestures' y points down.
            points.Add(new Point(pos.x, -pos.y, 0));
        }
    }

    public void StartGestureDrawing()
    {
        points.Clear();
        lineLength = 0;
        isDrawing = true;
    }

    /// <summary>
    /// A line shorter than minLineLength changes nothing.
    /// </summary>
    public void EndGestureDrawing()
    {
        isDrawing = false;
        if (lineLength < minLineLength)
        {
            return;
        }
        var result = PointCloudRecognizer.Classify(new Gesture(points.ToArray()), trainingSet);
        message = result.Name;
        score = result.Score;
    }
}
