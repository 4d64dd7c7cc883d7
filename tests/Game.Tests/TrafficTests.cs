/*
 * Checks the city's AI traffic after HelpDone and DriveIntoCity: the walkers and cars
 * GameAIHandler spawns, a walker's death and its return to the Pooling.PoolManager pool, and a car
 * switching to its next waypoint target.
 */
using System.Linq;
using AI;
using UnityEngine;
using Xunit;

public class TrafficTests : GameTest
{
    [Fact]
    public void C17_WalkersAndCarsSpawnNearThePlayerAndMove()
    {
        HelpDone();
        DriveIntoCity();
        // Three walkers and two active TrafficCar objects are expected, and a walker given a
        // forward moveDirection must have moved after one second.
        Assert.Equal(3, GameAIHandler.Instance.allAIHumans.Count);
        AIController walker = GameAIHandler.Instance.allAIHumans[0];
        Assert.True(walker.gameObject.activeInHierarchy);
        Assert.Equal(2, Runtime.Live().Count(g => g.name.StartsWith("TrafficCar") && g.activeInHierarchy));
        walker.moveDirection = Vector3.forward;
        Vector3 before = walker.transform.position;
        Do("wait 1");
        Assert.NotEqual(before, walker.transform.position);
        WheelCollider[] wheels = GameAIHandler.Instance.allAICars[0].GetComponentsInChildren<WheelCollider>();
        // In child order, the first two wheels have no torque and the last two have 200.
        Assert.Equal(new[] { 0f, 0f, 200f, 200f }, wheels.Select(w => w.motorTorque));
    }

    [Fact]
    public void C17_AWalkerHitByTheCarDiesAndGoesBackToThePoolReady()
    {
        HelpDone();
        DriveIntoCity();
        Do("face C1", "wait 0.1", "call TpsChar.OnLetsGo", "call CharEnter.CarMove", "face");
        AIController walker = GameAIHandler.Instance.allAIHumans[0];
        Do("hit AIController Player");
        // The hit kills the walker and disables its capsule. By 5.5 seconds it is inactive,
        // removed from allAIHumans, alive again with its collider on, and the pool hands the same
        // object back for the prefab whose name begins its name.
        Assert.True(walker.isDead);
        Assert.False(walker.GetComponent<CapsuleCollider>().enabled);
        Do("wait 5.5");
        Assert.False(walker.gameObject.activeSelf);
        Assert.DoesNotContain(walker, GameAIHandler.Instance.allAIHumans);
        Assert.True(walker.GetComponent<CapsuleCollider>().enabled);
        Assert.False(walker.isDead);
        int index = System.Array.FindIndex(Pooling.PoolManager.Instance.PrefabsAIHuman, p => walker.name.StartsWith(p.name));
        Assert.Same(walker.gameObject, Pooling.PoolManager.Instance.InstantiateHumanAI(index));
    }

    [Fact]
    public void C17_ACarReachingAWaypointTurnsToItsNextTarget()
    {
        HelpDone();
        DriveIntoCity();
        AICarController car = GameAIHandler.Instance.allAICars[0];
        var waypoint = car.target.GetComponent<CarAIWayPoint>();
        // Sends the car's own collider, or an added BoxCollider when it has none, to
        // OnTriggerEnter as if the car had reached the waypoint.
        waypoint.SendMessage("OnTriggerEnter", car.GetComponent<Collider>() ?? car.gameObject.AddComponent<BoxCollider>());
        Assert.Same(waypoint.TargetTransform, car.target);
        Assert.NotSame(waypoint.transform, car.target);
    }
}
