/*
 * Each frame scans the spawner's satellites, destroying any below a height limit and remembering
 * the active one. On Return it fires a wave from that satellite and clears the satellite's active
 * flag.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

    public GameObject currentSatellite;
    public GameObject wavePrefab;
    public bool gameOver;
    public GameObject waveInPlay;

    void Update()
    {
        //check to see satellite position
        //destroy if off screen
        foreach (GameObject s in SatelliteSpawnScript.instance.satelliteArray)
        {
            if (s.transform.position.y < -(Camera.main.pixelHeight * Camera.main.aspect))
            {
                Destroy(s);
            }
            if (s.GetComponent<SatelliteScript>().activeSatellite)
            {
                // If several satellites are active, the last one in array order wins.
                currentSatellite = s;
            }
        }
        Shoot();
    }

    void Shoot()
    {
        if (Input.GetKeyDown(KeyCode.Return) && currentSatellite != null)
        {
            // The wave copies the pose of the satellite's first child, so that child sets where
            // the wave leaves and which way it faces.
            Instantiate(wavePrefab, currentSatellite.transform.GetChild(0).position, currentSatellite.transform.GetChild(0).rotation);
            currentSatellite.GetComponent<SatelliteScript>().activeSatellite = false;
            currentSatellite = null;
        }
    }
}
