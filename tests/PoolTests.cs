/*
 * Checks OPbase, the pool, and OPexit, its spawner, on small scenes. Objects are handed out in
 * turn and reused, a removed object is hidden at x -9999, recall by time or by distance holds
 * again on each reuse, and a spawned rigidbody starts at rest unless the spawner pushes it.
 */
using UnityEngine;
using Xunit;

public class PoolTests {
	//a pool of the sample in the scene, as a caller would set it up
	private static OPbase Pool(GameObject sample, int number, bool onTime = false, bool onDistance = false) {
		// The pool is set up before Engine.Start, so its Sample and Number are in place when its
		// Awake runs.
		OPbase pool = new GameObject("pool").AddComponent<OPbase>();
		pool.Sample = sample;
		pool.Number = number;
		pool.RecallBaseOnTime = onTime;
		pool.RecallBaseOnDistance = onDistance;
		return pool;
	}
	private static GameObject Ball() {
		GameObject ball = new GameObject("ball");
		ball.AddComponent<Rigidbody>();
		return ball;
	}

	[Fact]
	public void GetHandsOutInTurnAndRemoveHidesThem() {
		Engine.Reset();
		OPbase pool = Pool(new GameObject("box"), 2);
		Engine.Start();
		GameObject a = pool.Get();
		GameObject b = pool.Get(new Vector3(1f, 2f, 3f));
		GameObject c = pool.Get(new Vector3(4f, 5f, 6f), Quaternion.Euler(0f, 90f, 0f));
		Assert.NotSame(a, b);
		// With two objects, the third Get hands out the first one again instead of making a new
		// one.
		Assert.Same(a, c);
		Assert.True(b.activeSelf && c.activeSelf);
		Assert.Equal(2f, b.transform.position.y);
		Assert.Equal(6f, c.transform.position.z);
		Assert.Equal(90f, c.transform.rotation.eulerAngles.y, 3);

		pool.Remove(b);
		Assert.False(b.activeSelf);
		Assert.Equal(-9999f, b.transform.position.x);
		pool.RemoveAll();
		Assert.False(c.activeSelf);
		Assert.Equal(-9999f, c.transform.position.x);
	}

	[Fact]
	public void RecallOnTimeHoldsForEveryGet() {
		Engine.Reset();
		OPbase pool = Pool(new GameObject("box"), 1, onTime: true);
		Engine.Start();
		for(int get = 0; get < 2; get++) {
			GameObject go = pool.Get();
			Engine.Step(45);
			// Still active after 45 frames (0.9 s) and gone by 55 (1.1 s). A second pass checks
			// that the timer restarts on reuse.
			Assert.True(go.activeSelf);
			Engine.Step(10);
			Assert.False(go.activeSelf);
		}
	}

	[Fact]
	public void RecallOnDistanceHoldsForEveryGetAndRigidbodiesComeBackStill() {
		Engine.Reset();
		OPbase pool = Pool(Ball(), 1, onDistance: true);
		Engine.Start();
		for(int get = 0; get < 2; get++) {
			GameObject go = pool.Get(Vector3.zero);
			// The velocity from the last pass has been cleared.
			Assert.Equal(0f, go.rigidbody.velocity.magnitude);
			go.rigidbody.velocity = new Vector3(0f, 0f, 1f);
			// At 1 unit per second, the ball is 0.9 away after 45 frames and 1.1 after 55, so
			// recall is expected between those distances.
			Engine.Step(45);
			Assert.True(go.activeSelf);
			Engine.Step(10);
			Assert.False(go.activeSelf);
		}
	}

	[Fact]
	public void SpawnGetsAtTheSpawnerAndPushesAlongItsForward() {
		Engine.Reset();
		OPbase pool = Pool(Ball(), 2);
		OPexit still = new GameObject("still").AddComponent<OPexit>();
		OPexit pushing = new GameObject("pushing").AddComponent<OPexit>();
		still.Pool = pushing.Pool = pool;
		still.transform.position = new Vector3(1f, 2f, 3f);
		pushing.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		pushing.AddForce = true;
		pushing.Force = 50f;
		Engine.Start();

		still.Spawn();
		pushing.Spawn();
		// The pool hands objects out in order, so the first one came from the still spawner and
		// the second from the pushing one.
		GameObject first = pool._ArrayObjects[0], second = pool._ArrayObjects[1];
		Assert.Equal(3f, first.transform.position.z);
		Assert.Equal(0f, first.rigidbody.velocity.magnitude);
		Assert.Equal(90f, second.transform.rotation.eulerAngles.y, 3);
		// 50 times Time.deltaTime 0.02 gives velocity 1, since the stub's AddForce adds force
		// times deltaTime. It lies along +x, the spawner's forward after a 90-degree yaw.
		Assert.Equal(1f, second.rigidbody.velocity.x, 3);
		Assert.Equal(0f, second.rigidbody.velocity.z, 3);
	}
}
