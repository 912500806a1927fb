/*
 * Publishes itself as a static instance. At start it spawns numSatellite copies stacked
 * heightOffset apart, collects the objects tagged Satellite, and moves each one to x -12 or 12 by
 * its spawn side.
 */
using UnityEngine;

public class SatelliteSpawnScript : MonoBehaviour {

    public int numSatellite;
    public GameObject satelliteObj;
    public float heightOffset;
    public GameObject[] satelliteArray;

    public static SatelliteSpawnScript instance = null;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start ()
    {
        for (int i = 0; i < numSatellite; i++)
        {
            Instantiate(satelliteObj, new Vector3(0.0f, i * heightOffset, 0.0f), transform.rotation);
        }
        satelliteArray = new GameObject[numSatellite];
        // The tag search replaces the array just allocated.
        satelliteArray = GameObject.FindGameObjectsWithTag("Satellite");

        foreach (GameObject s in satelliteArray)
        {
            // spawnSide is already set here, because each satellite's Awake ran during
            // Instantiate.
            if (s.GetComponent<SatelliteScript>().spawnSide == "Left")
            {
                s.transform.position = new Vector3(-12, s.transform.position.y, 0);
            } else
            {
                s.transform.position = new Vector3(12, s.transform.position.y, 0);
            }
        }
    }
}
