// The start: does the part of the host that a Unity scene would. It makes the objects that the
// scripts look up by name, starts the scene and runs the frames that standard input asks for.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Game {
	//the scene, not started yet; Unity sets no order for Awake, and here the manager's comes first
	public static Manager Build() {
		Engine.Reset();

		GameObject pillar = new GameObject("pillar");
		pillar.AddComponent<Pillar>();

		//the pool holds the largest level: MazeGenerator caps the grid by it
		GameObject manager = new GameObject("manager");
		Manager scriptManager = manager.AddComponent<Manager>();
		OPbase pool = manager.AddComponent<OPbase>();
		pool.Sample = pillar;
		// 79 × 79 = 6241 pillars, for size 75, the size the tests hold the level at.
		pool.Number = (75 + 4) * (75 + 4);
		manager.AddComponent<MazeGenerator>().PoolPillars = pool;

		GameObject camera = new GameObject("camera");
		camera.transform.position = new Vector3(0f, 30f, -40f);
		camera.transform.LookAt(Vector3.zero, Vector3.up);
		camera.AddComponent<CameraTween>();

		GameObject player = new GameObject("player");
		player.layer = 8;
		player.AddComponent<Player>();
		player.AddComponent<Collider>();

		GameObject exit = new GameObject("exit");
		Collider trigger = exit.AddComponent<Collider>();
		trigger.isTrigger = true;
		// with the player's unit box, the two touch while their heights differ by less than (4 +
		// 1) / 2 = 2.5.
		trigger.size = new Vector3(1f, 4f, 1f);
		Exit scriptExit = exit.AddComponent<Exit>();

		GameObject faro = new GameObject("faro");
		faro.AddComponent<FaroBillboard>().Target = exit.transform;
		scriptExit.Faro = faro;

		return scriptManager;
	}
	//any object of the scene, active or not
	public static GameObject Named(string name) {
		// First throws InvalidOperationException when no object has that name.
		return Engine.Objects.First(o => o.name == name);
	}

	//lines of "frames, Axis=value, Key"
	public static void Main() {
		Build();
		Engine.Start();
		Print();
		string line;
		while(!Engine.Quitted && (line = Console.ReadLine()) != null) {
			string[] parts = line.Split(',');
			// axes and keys hold only for the frames of this line; a key is down only in the first
			// of them.
			Input.Release();
			foreach(string part in parts.Skip(1)) {
				string[] axis = part.Split('=');
				if(axis.Length == 2) {
					// invariant culture, so "0.5" parses the same on any locale.
					Input.SetAxis(axis[0].Trim(), float.Parse(axis[1], CultureInfo.InvariantCulture));
				}
				else {
					// an unknown key name throws ArgumentException and ends the run.
					Input.Press(Enum.Parse<KeyCode>(part.Trim()));
				}
			}
			// a line such as "10, Vertical=1, Escape" steps 10 frames; a blank or non-numeric
			// count throws FormatException.
			Engine.Step(int.Parse(parts[0]));
			Print();
		}
	}
	//a view from the top: # pillar, . passage, P player, E exit
	private static void Print() {
		Manager manager = Named("manager").GetComponent<Manager>();
		GameObject player = Named("player");
		Console.WriteLine("Size " + manager.Size + ", playing: " + (player.activeSelf ? "yes" : "no") + (Engine.Quitted ? ", quit" : ""));

		// Min and Max throw when no pillar is active.
		GameObject[] pillars = Engine.Objects.Where(o => o.activeSelf && o.GetComponent<Pillar>() != null).ToArray();
		float minX = pillars.Min(p => p.transform.position.x);
		float minZ = pillars.Min(p => p.transform.position.z);
		// pillars from x -2 to 10 give 13 columns.
		int width = (int)Math.Round(pillars.Max(p => p.transform.position.x) - minX) + 1;
		int depth = (int)Math.Round(pillars.Max(p => p.transform.position.z) - minZ) + 1;
		char[,] view = new char[width, depth];
		foreach(GameObject p in pillars) {
			// a pillar counts as passage once it has sunk past half its height.
			Mark(view, p, minX, minZ, p.transform.position.y > -manager.PillarHeight / 2f ? '#' : '.');
		}
		// the exit and then the player are drawn after the pillars so that they cover the cell
		// beneath them.
		Mark(view, Named("exit"), minX, minZ, 'E');
		if(player.activeSelf) {
			Mark(view, player, minX, minZ, 'P');
		}
		// rows run from the largest z down, so +z is up in the print.
		for(int z = depth - 1; z >= 0; z--) {
			string row = "";
			for(int x = 0; x < width; x++) {
				row += view[x, z] == '\0' ? ' ' : view[x, z];
			}
			Console.WriteLine(row);
		}
	}
	private static void Mark(char[,] view, GameObject o, float minX, float minZ, char mark) {
		int x = (int)Math.Round(o.transform.position.x - minX);
		int z = (int)Math.Round(o.transform.position.z - minZ);
		// objects outside the pillars' area are left out.
		if(x >= 0 && z >= 0 && x < view.GetLength(0) && z < view.GetLength(1)) {
			view[x, z] = mark;
		}
	}
}
