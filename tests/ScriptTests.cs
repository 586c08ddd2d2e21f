/*
 * These tests each build a fresh object for one script, set its public fields, and send messages
 * by name as the engine would. Positions and angles are compared through Vector3.ToString, which
 * rounds to two decimals.
 */
using UnityEngine;
using Xunit;

// Each script sits on a GameObject and is driven by SendMessage, as the engine drives it.
public class ScriptTests
{
    /// <summary>
    /// The object has only a Transform, which is all that UI_Follow and starFollow read in these
    /// tests.
    /// </summary>
    static GameObject SatelliteAt(float x, float y, float z)
    {
        GameObject satellite = new GameObject("Satellite");
        satellite.transform.position = new Vector3(x, y, z);
        return satellite;
    }

    [Fact]
    public void UI_Follow_moves_a_tenth_of_the_way_to_the_satellite()
    {
        GameObject ui = new GameObject("UI");
        ui.AddComponent<UI_Follow>().satellite = SatelliteAt(10, -20, 40);

        // A tenth of the way from (0, 0, 0) to (10, -20, 40) is (1, -2, 4).
        ui.SendMessage("FixedUpdate");

        Assert.Equal("(1.00, -2.00, 4.00)", ui.transform.position.ToString());
    }

    [Fact]
    public void starFollow_moves_1_percent_of_the_way_to_30_behind_the_satellite()
    {
        GameObject stars = new GameObject("Stars");
        stars.AddComponent<starFollow>().satellite = SatelliteAt(100, 200, 70);

        stars.SendMessage("FixedUpdate");

        // This is 1% of the way from the origin to (100, 200, 100), which is the satellite shifted
        // 30 along Z.
        Assert.Equal("(1.00, 2.00, 1.00)", stars.transform.position.ToString());
    }

    [Fact]
    public void slowSpaceMove_turns_about_Z_and_totals_each_frames_turn()
    {
        GameObject starSystem = new GameObject("StarSystem");
        slowSpaceMove move = starSystem.AddComponent<slowSpaceMove>();
        move.rotationSpeed = 2f;
        starSystem.SendMessage("Start");

        // The turns are 2 × 0.5 = 1 and 2 × 0.25 = 0.5, which sum to the expected 1.5.
        Time.deltaTime = 0.5f;
        starSystem.SendMessage("Update");
        Time.deltaTime = 0.25f;
        starSystem.SendMessage("Update");

        Assert.Equal("(0.00, 0.00, 1.50)", starSystem.transform.eulerAngles.ToString());
        Assert.Equal(1.5f, move.totalRotation, 4);
    }

    [Fact]
    public void velToEm_sets_the_emission_rate_to_speed_times_emitter_mod()
    {
        GameObject satellite = SatelliteAt(0, 0, 0);
        // A speed of 10 (a 6-8-10 triangle) and the expected rate of 30 imply a factor of 3 in the
        // script's defaults.
        satellite.AddComponent<Rigidbody>().velocity = new Vector3(6, 8, 0);
        GameObject trail = new GameObject("Trail");
        ParticleSystem particles = trail.AddComponent<ParticleSystem>();
        trail.AddComponent<velToEm>().satellite = satellite;

        // Start is sent before the Update that sets the rate.
        trail.SendMessage("Start");
        trail.SendMessage("Update");

        Assert.Equal(30f, particles.emission.rate, 4);
    }
}
