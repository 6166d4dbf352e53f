/*
 * Drives a Rigidbody toward a randomly chosen waypoint at speed, moving and facing only on the
 * horizontal plane. Once that waypoint is under 1 unit away horizontally, NewDestination picks
 * another one, which may be the same waypoint again.
 */
using UnityEngine;

public class SkinnedMeshMovements : MonoBehaviour {

	public Transform[] waypoints;
	public float speed = 3f;

	private Rigidbody rigidBody;
	private int index;

	
	void Start () 
	{
		rigidBody = GetComponent<Rigidbody>();
		NewDestination();
	}
	

	void Update () 
	{
        Vector3 move = speed * Vector3.Normalize(waypoints[index].position - transform.position);
        move.y = 0;

		transform.rotation = Quaternion.LookRotation(move);		
		rigidBody.velocity = move;

		// Arrived once the waypoint is less than 1 away on the ground plane.
		Vector3 offset = waypoints[index].position - transform.position;
		offset.y = 0;
		if(offset.magnitude < 1f)
		NewDestination();
		
	}

	void NewDestination()
	{
		index = Random.Range(0, waypoints.Length);
		rigidBody.velocity = Vector3.Normalize(waypoints[index].position - transform.position);
	}
}
