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
        // The direction is normalized, so its length equals speed whatever the distance; the y
        // component is dropped to keep movement on the ground plane.
        Vector3 move = speed * Vector3.Normalize(waypoints[index].position - transform.position);
        move.y = 0;

		transform.rotation = Quaternion.LookRotation(move);		
		rigidBody.velocity = move;

		// Once y is dropped, the magnitude falls below 1 only when the target is almost directly
		// above or below, so this is rarely true. With speed 3 and a flat offset it stays at 3.
		if(move.magnitude < 1f)
		NewDestination();
		
	}

	void NewDestination()
	{
		// The int Range excludes the max, so any waypoint can be chosen, including the current
		// one. An empty array throws.
		index = Random.Range(0, waypoints.Length);
		rigidBody.velocity = Vector3.Normalize(waypoints[index].position - transform.position);
	}
}
