/*
 * Sets up the attached LineRenderer once at start as a straight segment of the given length along
 * local x, with one colour and one width along its whole span.
 */
using UnityEngine;

public class LineRendererScript : MonoBehaviour {

    public float length;

    public Color color;

    public float width;

    Vector3[] vertices;

    // Use this for initialization
    void Start () {
        vertices = new Vector3[2];

        vertices[0] = Vector3.zero;
        vertices[1] = Vector3.right * length;

        GetComponent<LineRenderer>().SetPositions(vertices);
        GetComponent<LineRenderer>().startColor = color;
        GetComponent<LineRenderer>().endColor = color;

        GetComponent<LineRenderer>().startWidth = width;
        GetComponent<LineRenderer>().endWidth = width;
    }
}
