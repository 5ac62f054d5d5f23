/*
 * Loads every gesture XML under the Resources folder "GestureSet/10-stylus-MEDIUM/" into a
 * training set and builds one list button per gesture by cloning a template inside the scroll
 * content. Clicking a button draws that gesture's points into the LineRenderer on the "Line"
 * object. The template is destroyed once all copies exist, so it serves only as a pattern to
 * clone.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PDollarGestureRecognizer;

public class CreateBtnList : MonoBehaviour
{
    private GameObject btnTemplate;

    private GameObject Content;

    private LineRenderer lineRenderer;

    private List<Gesture> trainingSet = new List<Gesture>();

    private Gesture currentGesture;

    // Start is called before the first frame update
    void Start()
    {
        btnTemplate = transform.Find("Viewport/Content/BtnTemplate").gameObject;
        Content = transform.Find("Viewport/Content").gameObject;
        lineRenderer = GameObject.Find("Line").transform.GetComponent<LineRenderer>();
        //-------------- preset gesture ----------------
        //Load pre-made gestures
        TextAsset[] gesturesXml = Resources.LoadAll<TextAsset>("GestureSet/10-stylus-MEDIUM/");
        // The count of XML assets equals the number of gestures added, and the content is sized to
        // 50 units per button, so 12 files give a 400 by 600 content area.
        var length = gesturesXml.Length;
        foreach (TextAsset gestureXml in gesturesXml)
            trainingSet.Add(GestureIO.ReadGestureFromXML(gestureXml.text));

        //create preset gesture list
        Content.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 50 * length);
        foreach (Gesture g in trainingSet)
        {
            GameObject btnCopy = Instantiate(btnTemplate, Vector3.zero, Quaternion.identity, Content.transform);
            btnCopy.GetComponentInChildren<Text>().text = g.Name;
            // Each listener captures this per-iteration local, which shadows the field of the same
            // name, so every button draws its own gesture.
            Gesture currentGesture = g;
            btnCopy.GetComponent<Button>().onClick.AddListener(() =>
            {
                ClearAndDrawNewLine(currentGesture);
            });
        }
        Destroy(btnTemplate);
    }

    void ClearAndDrawNewLine(Gesture g)
    {
        currentGesture = g;
        Debug.Log(g.Name);
        //Clean old line
        lineRenderer.positionCount = 0;

        //Set the gesture points to the line renderer
        lineRenderer.positionCount = g.Points.Length;
        // The line is emptied first, then sized to the gesture's point count, so no points from a
        // longer earlier gesture remain.
        int i = 0;
        Vector3 offSet = new Vector3(-2, 0, 0);
        foreach (Point p in g.Points)
        {
            // Points are scaled by 4, with Y negated, and shifted 2 units left, so the point (0.5,
            // 0.25) lands at (0, -1, 0).
            lineRenderer.SetPosition(i++, new Vector3(p.X * 4, -p.Y * 4, 0) + offSet);
        }
    }
}
