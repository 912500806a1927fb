using UnityEngine;

/// <summary>
/// Moves a wave along its z rotation and hands activation to the satellite it hits.
/// </summary>
public class WaveScript : MonoBehaviour {

    public float speed;
	
	// Update is called once per frame
	void Update ()
    {
        //moving the wave
        transform.position += (Vector3)Utils.Math.AngleToVector(transform.eulerAngles.z) * speed;
        //moving the wave
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Satellite")
        {
            // Only satellites activate and destroy the wave; it passes through other colliders.
            col.gameObject.GetComponent<SatelliteScript>().activeSatellite = true;
            Destroy(gameObject);      
        }
    }
}
