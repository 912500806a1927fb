using UnityEngine;

/// <summary>
/// Sways and moves sideways between the camera's horizontal bounds, and reports when it may fire.
/// </summary>
public class SatelliteScript : MonoBehaviour {

    //used in spawning
    public float speedMin = 0.1f;
    public float speedMax = 0.2f;
    public float rotateRange = 60f;
    public float rotateDurationMin = 2f;
    public float rotateDurationMax = 3f;
    //used in spawning

    //used for determining movement
    public float moveDir;
    public float speed;
    public float rotateDuration;
    //used for determining movement

    public bool entryOffset;

    //used to determine which side satellite spawns on
    public string spawnSide;
    //used to determine which side stellite spawns on

    //to toggle if pulse shooting
    public bool activeSatellite;
    //to toggle if pulse shooting

    void Awake ()
    {
        activeSatellite = false;
        entryOffset = true;
        // The upper bound of the int Range is exclusive, so rand is 0 or 1 with equal odds.
        int rand = Random.Range(0, 2);
        if (rand == 0)
        {
            spawnSide = "Left";
            // Satellites spawned on the left move right, and those on the right move left.
            moveDir = 1;
        } else {
            spawnSide = "Right";
            moveDir = -1;
        }
        // Speed is in units per frame, not per second, since Update adds it without deltaTime.
        speed = Random.Range(speedMin, speedMax);

        rotateDuration = Random.Range(rotateDurationMin, rotateDurationMax);
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        //change direction if hits bounds
        if (transform.position.x <= -(Camera.main.orthographicSize * Camera.main.aspect) || transform.position.x >= (Camera.main.orthographicSize * Camera.main.aspect))
        {
            // Flipping happens before clamping, so a satellite entering from x = ±12 turns back on
            // the frame it is outside.
            moveDir = -moveDir;
        }

        //keeps object inside game
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, -(Camera.main.orthographicSize * Camera.main.aspect), (Camera.main.orthographicSize * Camera.main.aspect)), transform.position.y, 0);
        
        //moves the object
        transform.position += new Vector3(moveDir * speed, 0, 0);
        // The angle swings rotateRange either side of 90 degrees once every rotateDuration
        // seconds.
        transform.localEulerAngles = Vector3.forward * (rotateRange * Mathf.Sin(Time.time / rotateDuration * 2 * Mathf.PI) + 90);
        //moves the object

        if (activeSatellite)
        {
            //wave section
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            //wave section
        }
    }
}
