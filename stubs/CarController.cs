// Stand-ins for the car-controller asset's classes that src/ uses, written from their callers: the player's
// car, the AI cars that drive the waypoints, the waypoint list and the car camera.
using System.Collections.Generic;
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	/// <summary>Set by the host as the car drives; there is no physics here.</summary>
	public float speed;
	public bool canControl = true;
	public bool engineRunning = true;
	public WheelCollider FrontLeftWheelCollider;

	public void KillOrStartEngine() => engineRunning = !engineRunning;
}

public class RCCAIWaypointsContainer : MonoBehaviour
{
	public List<Transform> waypoints = new List<Transform>();
}

public class RCCCarCamera : MonoBehaviour { }

/// <summary>While enabled, drives its car straight at the scene's waypoints in turn and counts each one passed.</summary>
public class RCCAICarController : MonoBehaviour
{
	public int totalWaypointPassed;
	const float maximumSpeed = 20f;
	int currentWaypoint;
	RCCAIWaypointsContainer waypointsContainer;

	void Start()
	{
		waypointsContainer = FindObjectOfType(typeof(RCCAIWaypointsContainer)) as RCCAIWaypointsContainer;
	}

	void FixedUpdate()
	{
		if (!waypointsContainer || waypointsContainer.waypoints.Count == 0)
			return;
		Vector3 target = waypointsContainer.waypoints[currentWaypoint].position;
		Vector3 toTarget = target - transform.position;
		float stepLength = maximumSpeed * Time.deltaTime;
		if (toTarget.magnitude > stepLength)
		{
			transform.position = transform.position + toTarget * (stepLength / toTarget.magnitude);
			return;
		}
		transform.position = target;
		currentWaypoint = (currentWaypoint + 1) % waypointsContainer.waypoints.Count;
		totalWaypointPassed++;
	}
}
