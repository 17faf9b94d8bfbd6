/*
 * Checks the collision table in HorseCldControl, the two jump test scenes, the course cameras,
 * SimpleRotate, the waypoint gizmos and Timer1's time format. Table subclasses HorseCldControl
 * only to read arData by index, so a lookup can be compared with an exact entry.
 */
using UnityEngine;
using Xunit;
using static Session;

/// <summary>The jump test scenes, the cameras and the small parts.</summary>
public class PartsTests
{
	sealed class Table : HorseCldControl
	{
		public object At(int i) { return arData[i]; }
	}

	[Fact]
	public void CollisionTableGivesTheLastFrameAtOrBeforeTheTime()
	{
		Table table = new Table();
		// Before createData any lookup gives null, and after it a time before the first frame
		// still does.
		Assert.Null(table.getCldData(0.5f));
		table.createData();
		Assert.Null(table.getCldData(-0.01f));
		// 0.15 falls between frames, so the frame at 0.14 is returned.
		Assert.Equal(0.14f, table.getCldData(0.15f).animTime);
		Assert.Equal(1.8f, table.getCldData(0.15f).y);
		// Entry 19 answers for both 0.58 and 0.59.
		Assert.Same(table.At(19), table.getCldData(0.58f));
		Assert.Same(table.At(19), table.getCldData(0.59f));
		// Past the end, a time of 3 gives the last frame, at 0.94.
		Assert.Equal(0.94f, table.getCldData(3).animTime);
	}

	[Fact]
	public void JumpTestSceneDrivesTheCollidersFromTheTable()
	{
		Session s = new Session("HorseJumpAjuste").Do("wait 0.5");
		Animation animation = Find<HorseJumpAjuste>().animation;
		Transform collider = animation.transform.FindChild("ColiderSalto"), back = animation.transform.FindChild("ColiderSaltoT");
		// At rest, the front collider sits at y 1.5 and the back collider at y 1.5, z -1.5.
		Vector3 rest = new Vector3(1.5f, 1.5f, -1.5f);
		Assert.Equal(rest, new Vector3(collider.position.y, back.position.y, back.position.z));
		s.Do("click Salta", "wait 0.2");
		HorseCldControl table = new HorseCldControl();
		table.createData();
		for (int i = 0; i < 12; i++)
		{
			// The frame is read before each 0.03 s step, and after the step each collider must sit
			// at 1.5 plus that frame's offset, to three decimals.
			CldData frame = table.getCldData(animation["jump"].normalizedTime);
			s.Do("wait 0.03");
			Assert.Equal(1.5f + frame.y, collider.position.y, 3);
			Assert.Equal(1.5f + frame.z, collider.position.z, 3);
			Assert.Equal(1.5f + frame.y_t, back.position.y, 3);
		}
		s.Do("wait 1");
		Assert.True(animation.IsPlaying("idle") && !animation.IsPlaying("jump"));
		Assert.Equal(rest, new Vector3(collider.position.y, back.position.y, back.position.z));
	}

	[Fact]
	public void OldGallopTestRisesThenComesBackToRest()
	{
		Session s = new Session("galopetesteOld").Do("wait 0.5");
		Transform horse = Find<galopetesteOld>().transform, collider = horse.FindChild("ColiderSalto"), armature = horse.FindChild("Armature");
		Assert.Equal(0, armature.position.y);
		s.Do("click btnTexture", "wait 0.2");
		// During the jump the collider rises above 3.5 with the armature at 1.5. Both settle back
		// and salto returns to 0.
		Assert.True(collider.position.y > 3.5f && armature.position.y == 1.5f);
		s.Do("wait 1.5");
		Assert.Equal(1.5f, collider.position.y);
		Assert.Equal(0, armature.position.y);
		Assert.Equal(0, Find<galopetesteOld>().salto);
	}

	[Fact]
	public void CamerasFollowTheHorseOnTheCourse()
	{
		Session s = With(650, false, 1).Menu().Do("click Training", "click Select");
		Transform horse = Find<HorseJump>().transform;
		Transform main = GameObject.Find("Main Camera").transform, side = GameObject.Find("lateralcam").transform;
		// Before Play the side camera does not face the horse. After 1.5 s of running, the main
		// camera is 10 units behind on z and both cameras face the horse.
		Assert.True(Vector3.Dot(side.forward, (horse.position - side.position).normalized) < 0.9f);
		s.Do("click Play", "wait 1.5");
		Assert.Equal(horse.position.z - 10, main.position.z, 1);
		Assert.True(Vector3.Dot(main.forward, (horse.position - main.position).normalized) > 0.999f);
		Assert.True(Vector3.Dot(side.forward, (horse.position - side.position).normalized) > 0.99f);
	}

	[Fact]
	public void RotationWaypointGizmosAndTimerFormat()
	{
		Session s = new Session("SimpleRotate").Do("wait 1");
		Vector3 angles = Find<SimpleRotate>().transform.localEulerAngles;
		float t = StandIn.Engine.time - StandIn.Engine.Step;
		// The angles must equal 20, 15 and 5 times t, where t is engine time less one step.
		Assert.Equal(20 * t, angles.x, 2);
		Assert.Equal(15 * t, angles.y, 2);
		Assert.Equal(5 * t, angles.z, 2);
		With(650, false, 1).Menu().Do("click Training", "click Select");
		// Cleared first so that only the spheres drawn by Waypoints are counted.
		Gizmos.spheres.Clear();
		GameObject.Find("Waypoints").SendMessage("OnDrawGizmos");
		Assert.Equal(6, Gizmos.spheres.Count);
		Assert.Equal(new Vector3(0, 0, 78), Gizmos.spheres[1].Key);
		Assert.Equal(2, Gizmos.spheres[5].Value);
		// 75.25 seconds formats as 01:15:250.
		Assert.Equal("01:15:250", new GameObject("timer").AddComponent<Timer1>().secondsToTime(75.25f));
	}
}
