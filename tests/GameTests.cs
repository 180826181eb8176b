/*
 * Drives the start's scene through the stub engine and checks it: maze generation, the camera's
 * circling and glide, the player's walk and look, the level change at the exit, the beacon and
 * RotateAround. Each test rebuilds the scene, sets what it needs before Engine.Start, then steps
 * frames and asserts on positions and state. Engine, Input and the object list are static and
 * shared, so parallel runs are turned off for the whole assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	//the start's scene with a small maze, started
	private static Manager Start(int size) {
		// Build resets the engine, which drops objects left by an earlier test. Size is set before
		// Engine.Start, so it is in place before any Awake or Start runs.
		Manager manager = Game.Build();
		manager.Size = size;
		Engine.Start();
		return manager;
	}
	//frames until the maze is built and its passages have sunk
	private static void Settle(MazeGenerator generator) {
		// The 5000-frame cap makes a generation that never ends fail the asserts instead of
		// hanging the run; StepUntil below caps the same way.
		for(int i = 0; i < 5000 && (generator.IsGenerating() || Engine.Objects.Any(o => o.GetComponent<HeightDecreaser>() != null)); i++) {
			Engine.Step(1);
		}
	}
	private static void StepUntil(Func<bool> done) {
		for(int i = 0; i < 5000 && !done(); i++) {
			Engine.Step(1);
		}
	}
	private static void Near(Vector3 expected, Vector3 actual) {
		// Positions come out of float rotations and sums, so they are compared within a
		// thousandth, not exactly.
		Assert.True(Vector3.Distance(expected, actual) < 0.001f, expected + " != " + actual);
	}

	//every room lowered, one wall fewer than rooms, all passages joined from start to end
	private static void AssertPerfectMaze(MazeGenerator generator, float height) {
		HashSet<(int, int)> passages = new HashSet<(int, int)>();
		foreach(GameObject pillar in Engine.Objects.Where(o => o.activeSelf && o.GetComponent<Pillar>() != null)) {
			// Measured from StartPosition, so the start is cell (0, 0).
			Vector3 p = pillar.transform.position - generator.StartPosition;
			Assert.True(p.y == 0f || p.y == -height);
			if(p.y < 0f) {
				passages.Add(((int)Math.Round(p.x), (int)Math.Round(p.z)));
			}
		}
		int end = (int)Math.Round(generator.EndPosition.x - generator.StartPosition.x);
		// Rooms are the cells with both coordinates even; any other sunk cell is an opening
		// between two rooms. For example, end 4 gives 3 by 3 rooms, so 9 rooms and 8 openings.
		int rooms = passages.Count(c => c.Item1 % 2 == 0 && c.Item2 % 2 == 0);
		Assert.Equal((end / 2 + 1) * (end / 2 + 1), rooms);
		// A perfect maze is a tree over the rooms, so it has one opening fewer than rooms.
		Assert.Equal(rooms - 1, passages.Count - rooms);

		// Breadth-first flood over sunk cells from the start. With the count above, reaching every
		// passage and the end proves one connected tree.
		HashSet<(int, int)> reached = new HashSet<(int, int)> { (0, 0) };
		Queue<(int, int)> open = new Queue<(int, int)>(reached);
		while(open.Count > 0) {
			(int x, int z) = open.Dequeue();
			foreach((int, int) next in new[] { (x + 1, z), (x - 1, z), (x, z + 1), (x, z - 1) }) {
				if(passages.Contains(next) && reached.Add(next)) {
					open.Enqueue(next);
				}
			}
		}
		Assert.Equal(passages.Count, reached.Count);
		Assert.Contains((end, end), reached);
	}

	[Fact]
	public void KruskalGrowsAWallAFrameAndSinksAPerfectMaze() {
		Manager manager = Start(6);
		MazeGenerator generator = manager.GetComponent<MazeGenerator>();
		Engine.Step(1);
		Assert.True(generator.IsGenerating());
		// The test expects 3 HeightDecreaser objects after the first frame and none once the maze
		// settles.
		Assert.Equal(3, Engine.Objects.Count(o => o.GetComponent<HeightDecreaser>() != null));
		Settle(generator);
		Assert.DoesNotContain(Engine.Objects, o => o.GetComponent<HeightDecreaser>() != null);
		AssertPerfectMaze(generator, manager.PillarHeight);
	}

	[Fact]
	public void DepthFirstMakesAPerfectMaze() {
		Manager manager = Start(5);
		MazeGenerator generator = manager.GetComponent<MazeGenerator>();
		Settle(generator);
		// Regenerates at size 7 after the first maze has settled, so the depth-first build runs
		// over an existing maze.
		generator.GenerateMazeDepthFirst(7);
		Settle(generator);
		AssertPerfectMaze(generator, manager.PillarHeight);
	}

	[Fact]
	public void CameraCirclesThenGlidesToTheStart() {
		Manager manager = Start(5);
		MazeGenerator generator = manager.GetComponent<MazeGenerator>();
		Transform camera = Game.Named("camera").transform;
		Vector3 start = camera.position;
		Engine.Step(10);
		Assert.True(generator.IsGenerating());
		Assert.True(Vector3.Distance(start, camera.position) > 0.5f);
		Assert.Equal(start.y, camera.position.y, 3);
		// The camera keeps its height and its horizontal distance from the origin, so it is
		// circling the vertical axis.
		Assert.Equal(new Vector3(start.x, 0f, start.z).magnitude, new Vector3(camera.position.x, 0f, camera.position.z).magnitude, 3);

		StepUntil(() => !generator.IsGenerating());
		StepUntil(() => Game.Named("player").activeSelf);
		Near(generator.StartPosition + Vector3.up * (manager.PillarHeight / 2f), camera.position);
		Near(Vector3.zero, camera.rotation.eulerAngles);
	}

	[Fact]
	public void ReachingTheExitStartsTheNextLevelAndEscapeQuits() {
		Manager manager = Start(5);
		MazeGenerator generator = manager.GetComponent<MazeGenerator>();
		GameObject player = Game.Named("player");
		Transform exit = Game.Named("exit").transform;
		Transform camera = Game.Named("camera").transform;
		Vector3 cameraStart = camera.position;
		Assert.False(player.activeSelf);
		Near(generator.EndPosition, exit.position);

		StepUntil(() => player.activeSelf);
		Near(generator.StartPosition + Vector3.up * (manager.PillarHeight / 2f), player.transform.position);
		Vector3 oldEnd = generator.EndPosition;
		// One unit above the exit: d.y is 1, below (1 + 4) / 2 = 2.5 for the player's box and the
		// trigger's, so the boxes overlap and OnTriggerEnter fires in the next frame.
		player.transform.position = exit.position + Vector3.up;
		Engine.Step(1);
		Assert.Equal(10, manager.Size);
		Assert.False(player.activeSelf);
		Assert.True(generator.IsGenerating());
		Assert.True(generator.EndPosition.x > oldEnd.x && generator.EndPosition.z > oldEnd.z);
		Near(generator.EndPosition, exit.position);
		Assert.True(Vector3.Distance(cameraStart, camera.position) < 0.5f);

		// A pressed key lasts one frame: Step clears it after Update.
		Input.Press(KeyCode.Escape);
		Engine.Step(1);
		Assert.True(Engine.Quitted);
	}

	[Fact]
	public void SizeIsHeldAt75() {
		// 75 is the largest size, the one the pool in Build is made for: (75 + 4) squared pillars.
		Manager manager = Start(75);
		manager.NextLevel();
		Assert.Equal(75, manager.Size);
	}

	[Fact]
	public void PlayerWalksAlongTheViewAndLooksWithinEightyDegrees() {
		Manager manager = Start(5);
		GameObject player = Game.Named("player");
		Transform camera = Game.Named("camera").transform;
		StepUntil(() => player.activeSelf);
		Vector3 from = player.transform.position;
		Input.SetAxis("Vertical", 1f);
		Input.SetAxis("Horizontal", -1f);
		Engine.Step(10);
		// 10 frames bring 0.6 on each axis, so the test expects 0.06 per frame for an axis held at
		// 1.
		Near(from + new Vector3(-0.6f, 0f, 0.6f), player.transform.position);
		Near(player.transform.position, camera.position);

		Input.Release();
		Input.SetAxis("Mouse Y", 50f);
		Input.SetAxis("Mouse X", 3f);
		Engine.Step(3);
		// Mouse Y 50 would turn far past the limit; 280 is 80 degrees up. Yaw reaches 9 after 3
		// frames of Mouse X 3.
		Assert.Equal(280f, camera.rotation.eulerAngles.x, 2);
		Assert.Equal(9f, camera.rotation.eulerAngles.y, 2);
		Input.SetAxis("Mouse Y", -70f);
		Engine.Step(3);
		// The other way, pitch stops at 80 degrees down.
		Assert.Equal(80f, camera.rotation.eulerAngles.x, 2);
	}

	[Fact]
	public void BeaconFollowsTheExitAndFacesThePlayer() {
		Start(5);
		Transform beacon = Game.Named("faro").transform;
		Game.Named("exit").transform.position = new Vector3(2f, 0f, 1f);
		Game.Named("player").transform.position = new Vector3(2f, 5f, -3f);
		Engine.Step(1);
		Near(new Vector3(2f, 0f, 1f), beacon.position);
		Near(Vector3.up, beacon.rotation * new Vector3(0f, 0f, 1f));
		// The beacon's forward points up and its up points along -z, toward the player, who stands
		// 4 units behind the exit.
		Near(new Vector3(0f, 0f, -1f), beacon.rotation * Vector3.up);
	}

	[Fact]
	public void RotateAroundCirclesTheVerticalAxisAtItsHeight() {
		Engine.Reset();
		GameObject spinner = new GameObject("spinner");
		spinner.transform.position = new Vector3(5f, 2f, 0f);
		spinner.AddComponent<RotateAround>().Speed = 90f;
		Engine.Start();
		Engine.Step(50);
		// 50 frames of 0.02 s make 1 s, so 90 degrees. About the vertical axis, (5, 2, 0) goes to
		// (0, 2, -5) at the same height.
		Near(new Vector3(0f, 2f, -5f), spinner.transform.position);
	}
}
