/*
 * Runs a timed power-up state. Each powered type counts down from 10 seconds and then reverts to
 * None. LaserSight turns on the child named LineRenderer, and None turns it off.
 */
using UnityEngine;

public class Powerup : MonoBehaviour {

	public enum Powered
	{
		None = 0,
		LaserSight = 1,
		SlowDown = 2,
		FasterProjectile = 3
	}

	private float timer = 10;
	public Powerup.Powered powerType;
	float satelliteSpeedMultiplier = 0.5f;
	float signalSpeedMultiplier = 2.0f;

	// Update is called once per frame
	void Update () {
		switch(powerType)
		{
		case Powerup.Powered.None:
			transform.Find("LineRenderer").gameObject.SetActive(false);
			break;
		case Powerup.Powered.LaserSight:
			transform.Find("LineRenderer").gameObject.SetActive(true);
			timer -= Time.deltaTime;
			if(timer <= 0)
			{
				// Resetting to 10 before switching back gives the next power-up a full duration.
				timer = 10;
				powerType = Powered.None;
			}
			break;
		case Powerup.Powered.SlowDown:
			timer -= Time.deltaTime;
			if(timer <= 0)
			{
				timer = 10;
				powerType = Powered.None;
			}
			break;
		case Powerup.Powered.FasterProjectile:
			timer -= Time.deltaTime;
			if(timer <= 0)
			{
				timer = 10;
				powerType = Powered.None;
			}
			break;
		}
	}
}
