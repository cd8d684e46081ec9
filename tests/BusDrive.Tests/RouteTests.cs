/*
 * Tests for the gamePlay bus route component, using simulated trigger messages. They cover
 * passengers boarding after the bus waits at a stop, passengers leaving, the last stop ending the
 * level, a crash failing it and the saved level unlock. Helpers build a bus with its panels,
 * passengers with disabled walking scripts, and stops whose tag equals their name. The last test
 * checks lookAt and FullMapCamera following the player.
 */
using UnityEngine;
using static Program;
using Xunit;

public class RouteTests : SceneTest
{
    /// <summary>
    /// Holds the most recently built bus. Aboard parents seated passengers to it.
    /// </summary>
    gamePlay route;

    gamePlay Bus()
    {
        // The bus is built inactive and activated only after every field is set, so its start-up
        // code finds them assigned.
        GameObject bus = Make("Bus", null, false);
        bus.tag = "Player";
        bus.AddComponent<Rigidbody>();
        bus.AddComponent<Animator>();
        route = bus.AddComponent<gamePlay>();
        route.sitPoint = Make("sitPoint");
        route.camera = Make("DoorCamera", null, false);
        route.levelCompletePannel = Make("LevelComplete", null, false);
        route.levelFailedPannel = Make("LevelFailed", null, false);
        route.controllPanel = Make("Controls");
        bus.SetActive(true);
        return route;
    }

    /// <summary>A passenger that walks 5 units a second to a seat and, when dropped, off the bus.</summary>
    static GameObject Passenger(string name, Transform parent, Vector3 position)
    {
        GameObject passenger = Make(name, parent);
        passenger.transform.position = position;
        passenger.AddComponent<lookAt>();
        passenger.AddComponent<Animator>();
        passenger.AddComponent<Rigidbody>();
        passengerMoveAndSite walk = passenger.AddComponent<passengerMoveAndSite>();
        // Both walkers stay disabled until the bus code starts them when the passenger boards or
        // leaves.
        walk.enabled = false;
        walk.Speed = 5f;
        walk.WayPoints = new[] { Make(name + "_seat").transform };
        passengerDrop drop = passenger.AddComponent<passengerDrop>();
        drop.enabled = false;
        drop.Speed = 5f;
        drop.WayPoints = new[] { Make(name + "_out").transform };
        // The exit point lies 5 units along x, so a leaving passenger reaches it in about 1 s at
        // speed 5.
        drop.WayPoints[0].position = new Vector3(5f, 0f, 0f);
        return passenger;
    }

    /// <summary>A seated passenger: its Rigidbody went when it sat.</summary>
    GameObject Aboard(string name)
    {
        // Imitates a passenger who already sat down: parented to the bus, Rigidbody removed and
        // "sit" set.
        GameObject passenger = Passenger(name, route.transform, Vector3.zero);
        Object.Destroy(passenger.GetComponent<Rigidbody>());
        passenger.GetComponent<Animator>().SetBool("sit", true);
        return passenger;
    }

    static GameObject Stop(string name, params string[] passengers)
    {
        GameObject stop = Make(name);
        // The bus code reacts to the tag, so the stop's name doubles as its level tag.
        stop.tag = name;
        stop.AddComponent<Collider>();
        foreach (string passenger in passengers)
        {
            // Waiting passengers start 10 units along z as children of the stop.
            Passenger(passenger, stop.transform, new Vector3(0f, 0f, 10f));
        }
        return stop;
    }

    /// <summary>
    /// Each OnTriggerStay message stands for one physics step spent inside the stop's trigger.
    /// </summary>
    void Park(GameObject stop, int steps)
    {
        for (int i = 0; i < steps; i++)
        {
            route.gameObject.SendMessage("OnTriggerStay", stop.GetComponent<Collider>());
        }
    }

    [Fact]
    public void PassengersBoardAfterTheBusWaitsAtTheStop()
    {
        Bus();
        GameObject stop = Stop("level_1", "passenger_1", "passenger_2");
        GameObject next = Make("level_2");
        GameObject startPosition = Make("StartPosition", next.transform, false);
        Host.Run(0.1f);
        Animator doors = route.GetComponent<Animator>();
        Rigidbody body = route.GetComponent<Rigidbody>();
        // The doors stay shut after 151 steps and open on the 152nd. The bus is then frozen and
        // kinematic, the stop is destroyed, and its passengers become children of the bus with
        // lookAt disabled.
        Park(stop, 151);
        Assert.False(doors.GetBool("open"));
        Park(stop, 1);
        Assert.True(doors.GetBool("open"));
        Assert.True(body.isKinematic);
        Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
        Assert.False(stop);
        Transform passenger = route.transform.FindChild("passenger_1");
        Assert.False(passenger.GetComponent<lookAt>().enabled);
        Assert.NotNull(route.transform.FindChild("passenger_2"));

        // At 5 units a second from z = 10, the passenger is near z = 5 after 1 s and still
        // standing. By 3 s it has sat, lost its Rigidbody, the doors have closed, the bus moves
        // freely again and the next level's StartPosition is active.
        Host.Run(1f);
        Assert.InRange(passenger.position.z, 3f, 7f);
        Assert.False(passenger.GetComponent<Animator>().GetBool("sit"));
        Host.Run(2f);
        Assert.True(passenger.GetComponent<Animator>().GetBool("sit"));
        Assert.Null(passenger.GetComponent<Rigidbody>());
        Assert.True(doors.GetBool("close"));
        Assert.False(body.isKinematic);
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
        Assert.True(startPosition.activeSelf);
        Assert.Equal(3, gamePlay.totalPassenger);
    }

    [Fact]
    public void PassengersLeaveAndOnlyTheLastStopEndsTheLevel()
    {
        Bus();
        GameObject[] dropped = { Aboard("passenger_1"), Aboard("passenger_2"), Aboard("passenger_3") };
        GameObject stop = Stop("level_3", "passenger_10");
        Host.Run(0.1f);
        // At a stop that is not the last one, the three seated passengers stand on the 152nd step.
        // They walk to x = 5 and are destroyed within 1.5 s, while the complete panel stays hidden
        // and the controls stay visible.
        Park(stop, 152);
        Assert.False(dropped[0].GetComponent<Animator>().GetBool("sit"));
        Host.Run(0.5f);
        Assert.True(dropped[0]);
        Assert.True(dropped[0].transform.position.x > 1f);
        Host.Run(1f);
        Assert.All(dropped, passenger => Assert.False(passenger));
        Assert.False(route.levelCompletePannel.activeSelf);
        Assert.True(route.controllPanel.activeSelf);

        // Reloading the test scene gives an empty scene for a second bus.
        UnityEngine.SceneManagement.SceneManager.LoadScene("test");
        Bus();
        for (int i = 1; i <= 11; i++)
        {
            Aboard("passenger_" + i);
        }
        // Dropping eleven passengers at level_10 completes the level. The controls are hidden and
        // audio is paused.
        stop = Stop("level_10");
        Host.Run(0.1f);
        Park(stop, 152);
        Host.Run(1.5f);
        for (int i = 1; i <= 11; i++)
        {
            Assert.Null(route.transform.FindChild("passenger_" + i));
        }
        Assert.True(route.levelCompletePannel.activeSelf);
        Assert.False(route.controllPanel.activeSelf);
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void CrashShowsTheFailedPanel()
    {
        Bus();
        Host.Run(0.1f);
        GameObject stop = Make("level_1");
        stop.tag = "level_1";
        route.gameObject.SendMessage("OnTriggerEnter", stop.AddComponent<Collider>());
        GameObject rock = Make("Rock");
        rock.tag = "fail";
        route.gameObject.SendMessage("OnTriggerEnter", rock.AddComponent<Collider>());
        // The failed panel appears between 0.4 s and 0.6 s after the "fail" trigger. The bus is
        // then frozen and audio is paused.
        Host.Run(0.4f);
        Assert.False(route.levelFailedPannel.activeSelf);
        Host.Run(0.2f);
        Assert.True(route.levelFailedPannel.activeSelf);
        Assert.False(route.controllPanel.activeSelf);
        Assert.Equal(RigidbodyConstraints.FreezeAll, route.GetComponent<Rigidbody>().constraints);
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void LevelManagerUnlocksOnlyTheNextLevelBelowTwenty()
    {
        // With "level" unset, levelNum becomes 2, and a repeat call keeps it at 2. With level 1 it
        // becomes 3, while level 19 leaves an existing 20 unchanged.
        Bus().levelManager();
        Assert.Equal(2, PlayerPrefs.GetInt("levelNum"));
        route.levelManager();
        Assert.Equal(2, PlayerPrefs.GetInt("levelNum"));
        PlayerPrefs.SetInt("level", 1);
        route.levelManager();
        Assert.Equal(3, PlayerPrefs.GetInt("levelNum"));
        PlayerPrefs.SetInt("levelNum", 20);
        PlayerPrefs.SetInt("level", 19);
        route.levelManager();
        Assert.Equal(20, PlayerPrefs.GetInt("levelNum"));
    }

    [Fact]
    public void FollowersFaceAndFollowThePlayer()
    {
        // The player is 10 units along x, so the passenger's forward turns to (1, 0, 0).
        GameObject player = Make("Bus");
        player.tag = "Player";
        player.transform.position = new Vector3(10f, 0f, 0f);
        lookAt looker = Make("Passenger").AddComponent<lookAt>();
        FullMapCamera map = Make("MapCamera").AddComponent<FullMapCamera>();
        Host.Run(0.4f);
        Near(new Vector3(1f, 0f, 0f), looker.transform.rotation * Vector3.forward);
        // The map camera stays at the origin through 0.4 s. By 0.6 s it sits 100 units above the
        // player and keeps that offset when the player moves.
        Near(Vector3.zero, map.transform.position);
        Host.Run(0.2f);
        Near(new Vector3(10f, 100f, 0f), map.transform.position);
        player.transform.position = new Vector3(20f, 5f, 3f);
        Host.Run(0.1f);
        Near(new Vector3(20f, 105f, 3f), map.transform.position);
        Near(new Vector3(20f, 5f, 3f).normalized, looker.transform.rotation * Vector3.forward);
    }
}
