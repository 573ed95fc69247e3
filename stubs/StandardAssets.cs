// Stand-in for Unity's Standard Assets that the game uses: the AI car controller and the waypoint
// progress tracker. Cars here have no physics or waypoints: the AI drives straight ahead at its speed, and the
// tracker measures how far its car went along its own forward.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	public class CarAIControl : MonoBehaviour
	{
		public float speed = 20f;

		void Update()
		{
			transform.position = transform.position + transform.forward * speed * Time.deltaTime;
			Rigidbody body = GetComponent<Rigidbody>();
			if (body != null)
			{
				body.velocity = transform.forward * speed;
			}
		}
	}
}

public class WaypointProgressTracker : MonoBehaviour
{
	public float progressDistance;
	Vector3 lastPosition;

	void OnEnable()
	{
		lastPosition = transform.position;
	}

	void LateUpdate()
	{
		progressDistance += Vector3.Dot(transform.position - lastPosition, transform.forward);
		lastPosition = transform.position;
	}
}
