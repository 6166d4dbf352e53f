/*
 * Checks several example scripts in scene 1 by running frames or typed lines. Each test then
 * checks component state or the console output that SceneTest captures. Together they cover a
 * walker on waypoints, a trigger that forwards to its parent, mesh combining, a share intent and
 * calling an event by name.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class OtherScriptTests : SceneTest
{
	[Fact]
	public void WalkerWalksFromWaypointToWaypoint()
	{
		Start(1);
		SkinnedMeshMovements walker = Get<SkinnedMeshMovements>("Walker");
		Vector3 velocity = walker.GetComponent<Rigidbody>().velocity;
		// The speed must be 3, compared to three decimal places.
		Assert.Equal(3, velocity.magnitude, 3);
		// The walker must face the way it is moving.
		Assert.Equal(Vector3.Normalize(velocity), walker.transform.rotation.forward);
		HashSet<Transform> reached = new HashSet<Transform>();
		for (int frame = 0; frame < 960; frame++)
		{
			Engine.Frame();
			// A waypoint counts as reached within 1 unit. The set ignores repeat visits, so two
			// distinct waypoints are needed.
			reached.UnionWith(walker.waypoints.Where(w => (w.position - walker.transform.position).magnitude < 1));
		}
		Assert.True(reached.Count >= 2);
	}

	class Receiver : MonoBehaviour
	{
		public Collider entered;

		void OnTriggerEnter(Collider other)
		{
			entered = other;
		}
	}

	[Fact]
	public void TriggerForwardReachesTheParent()
	{
		Start(1);
		Receiver receiver = new GameObject("Door").AddComponent<Receiver>();
		GameObject trigger = new GameObject("DoorTrigger");
		trigger.transform.parent = receiver.transform;
		trigger.AddComponent<TriggerForward>();
		Engine.Frame();
		Collider other = Get<Collider>("PlayerTrigger");
		trigger.SendMessage("OnTriggerEnter", other);
		Assert.Same(other, receiver.entered);
		// Sending the message straight to PlayerTrigger must print nothing at all.
		Assert.Equal("", Output(() => Find("PlayerTrigger").SendMessage("OnTriggerEnter", other)));
	}

	[Fact]
	public void RemoveMeshFromCombinedOnStart()
	{
		Example.Open(1);
		Assert.Contains("Combined mesh holds 101, 103", Output(Engine.Frame));
	}

	[Fact]
	public void ShareTextStartsASendIntent()
	{
		Start(1);
		Assert.Contains("currentActivity starts android.content.Intent [setAction(android.content.Intent.ACTION_SEND); setType(text/plain); "
			+ "putExtra(android.content.Intent.EXTRA_SUBJECT, Example Game); "
			+ "putExtra(android.content.Intent.EXTRA_TEXT, https://play.google.com/store/apps/details?id=com.examplepublisher.game\tAn example game.)]", Run("ShareApp shareText"));
	}

	[Fact]
	public void CallThatEventByName()
	{
		Start(1);
		Assert.Contains("do something here", Run("test callThatEvent"));
	}
}
