/*
 * Starts play from the menu and checks the game objects: satellite spawning and movement, the wave
 * projectile, firing with Return, timed power-ups, the laser line and a simple mover. Play builds
 * the scene, clicks the play button and runs one frame so that spawning has happened before a test
 * reads SatelliteSpawnScript.instance. Tests then move objects or change their fields directly and
 * advance frames with Host.Run to see the scripts respond.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests {

    static void Play() {
        Example.Build();
        Example.Find("PlayButton").GetComponent<Button>().onClick.Invoke();
        Host.Run(1);
    }

    /// <summary>
    /// Fired waves are root objects whose names carry the "(Clone)" suffix Unity gives instantiated
    /// copies.
    /// </summary>
    static GameObject[] Waves() { return Host.Roots.Select(t => t.gameObject).Where(g => g.name == "Wave(Clone)").ToArray(); }

    [Fact]
    public void SpawnerPutsEachSatelliteOnItsSide() {
        Play();
        GameObject[] satellites = SatelliteSpawnScript.instance.satelliteArray;
        // There are three satellites, one at each height 0, 2 and 4, in any order within the
        // array.
        Assert.Equal(new float[] { 0, 2, 4 }, satellites.Select(s => s.transform.position.y).OrderBy(y => y));
        foreach(GameObject s in satellites) {
            // Left-side satellites start at x = -12 and all others at x = 12.
            Assert.Equal(s.GetComponent<SatelliteScript>().spawnSide == "Left" ? -12 : 12, s.transform.position.x);
        }
    }

    [Fact]
    public void SatelliteTurnsAtTheBoundsAndSways() {
        Play();
        SatelliteScript satellite = SatelliteSpawnScript.instance.satelliteArray[0].GetComponent<SatelliteScript>();
        // The satellite is far past the right bound while moving right, so the next frame must
        // turn it.
        satellite.transform.position = new Vector3(100, 0, 0);
        satellite.moveDir = 1;
        Host.Run(1);
        Assert.Equal(-1, satellite.moveDir);
        // The x bound is 5 * 16 / 9, about 8.889; the satellite is clamped there and then moves
        // one step of speed leftward in the same frame.
        Assert.Equal(5 * 16f / 9 - satellite.speed, satellite.transform.position.x, 4);
        Host.Run(30);
        // After 30 frames the sway has tilted it somewhere between 30 and 150 degrees.
        Assert.InRange(satellite.transform.eulerAngles.z, 30, 150);

        satellite.activeSatellite = true;
        Host.Run(1);
        // An active satellite turns off its collider.
        Assert.False(satellite.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void WaveActivatesTheSatelliteItHitsAndPassesOtherObjects() {
        Play();
        GameObject wave = Example.Find("FirstWave");
        GameObject block = new GameObject("Block");
        // The block has a collider and sits in the wave's path, to show that colliders other than
        // satellites do not stop the wave.
        block.transform.position = new Vector3(0, -3.5f, 0);
        block.AddComponent<BoxCollider2D>();
        Host.Run(25);
        Assert.True(wave);
        // After 25 frames the wave is still alive at y = -1.9, past the block.
        Assert.Equal(-1.9, wave.transform.position.y, 3);

        Host.Run(50);
        // Unity objects compare false once destroyed; by now the wave is gone and exactly one
        // satellite is active.
        Assert.False(wave);
        Assert.Single(SatelliteSpawnScript.instance.satelliteArray, s => s.GetComponent<SatelliteScript>().activeSatellite);
    }

    [Fact]
    public void ReturnFiresFromTheActiveSatelliteOnly() {
        Play();
        Host.Press(KeyCode.Return);
        Host.Run(1);
        // With no active satellite, Return spawns nothing.
        Assert.Empty(Waves());

        SatelliteScript satellite = SatelliteSpawnScript.instance.satelliteArray[1].GetComponent<SatelliteScript>();
        // Zero speed and zero rotation hold the satellite still, so the wave's position and angle
        // can be compared exactly.
        satellite.speed = 0;
        satellite.rotateRange = 0;
        satellite.activeSatellite = true;
        Host.Run(1);
        Host.Press(KeyCode.Return);
        Host.Run(1);
        // The wave spawns at the satellite's first child facing 90 degrees, and firing clears the
        // active flag.
        Assert.Equal(satellite.transform.GetChild(0).position, Assert.Single(Waves()).transform.position);
        Assert.Equal(90, Waves()[0].transform.eulerAngles.z);
        Assert.False(satellite.activeSatellite);
    }

    [Fact]
    public void PowerupRevertsToNoneAfterTenSeconds() {
        Play();
        Powerup powerup = Example.Find("Powerup").GetComponent<Powerup>();
        GameObject laser = Example.Find("LineRenderer");
        // The power in effect at start keeps the laser on through 490 frames and has ended by
        // frame 510; the loop below checks the same window for the two other powers.
        Host.Run(490);
        Assert.True(laser.activeSelf);
        Host.Run(20);
        Assert.False(laser.activeSelf);
        Assert.Equal(Powerup.Powered.None, powerup.powerType);

        foreach(Powerup.Powered power in new[] { Powerup.Powered.SlowDown, Powerup.Powered.FasterProjectile }) {
            powerup.powerType = power;
            Host.Run(490);
            Assert.Equal(power, powerup.powerType);
            Host.Run(20);
            Assert.Equal(Powerup.Powered.None, powerup.powerType);
        }
    }

    [Fact]
    public void LaserLineRunsAlongXWithItsColorAndWidth() {
        Play();
        Host.Run(1);
        // The line runs from the origin 5 units along x in solid red, with width 0.05 at both
        // ends.
        Assert.Equal("LineRenderer (0.00, 0.00, 0.00) (5.00, 0.00, 0.00) color RGBA(1.00, 0.00, 0.00, 1.00) to RGBA(1.00, 0.00, 0.00, 1.00) width 0.05 to 0.05",
            Example.Find("LineRenderer").GetComponent<LineRenderer>().ToString());
    }

    [Fact]
    public void MoverMovesAlongItsAngleOrDirection() {
        Play();
        MoverSimple mover = Example.Find("Mover").GetComponent<MoverSimple>();
        mover.angle = 90;
        Host.Run(50);
        // At angle 90, fifty frames move the mover up to y = 5.
        Assert.Equal(5, mover.transform.localPosition.y, 3);

        mover.movementType = MoverSimple.EMovementType.Direction;
        mover.direction = new Vector3(0, -3, 0);
        Host.Run(50);
        // With direction (0, -3, 0), another 50 frames bring y down from 5 to 4.
        Assert.Equal(4, mover.transform.localPosition.y, 3);

        Vector3 before = mover.transform.localPosition;
        mover.direction = Vector3.zero;
        Host.Run(50);
        // A zero direction leaves the position unchanged.
        Assert.Equal(before, mover.transform.localPosition);
    }
}
