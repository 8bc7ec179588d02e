// The scenes that the scripts load by name, as plain objects with only the components and fields
// that the scripts use: no art and no scene files.
using UnityEngine;

public static class scenes
{
	/// <summary>
	/// Each builder runs inside Engine.Frame after the previous scene's objects are cleared. The
	/// four track names share one builder, so every track has the same layout. contPoint takes the
	/// track number from the name.
	/// </summary>
	public static void register ()
	{
		Engine.scenes["menu"] = menu;
		Engine.scenes["gameMode"] = mode;
		for (int n = 1; n <= 4; n++)
			Engine.scenes["track_" + n] = track;
	}

	static void menu ()
	{
		GameObject garage = new GameObject ("garage");
		// garaj and upgrades share this one AudioSource as their click sound.
		AudioSource click = garage.AddComponent<AudioSource> ();
		garage.AddComponent<garaj> ().click = click;
		upgrades shop = garage.AddComponent<upgrades> ();
		shop.click = click;
		// Five prices for the five cars created below, index for index.
		shop.priceCar = new int[] { 0, 1000, 2000, 3500, 5000 };
		shop.car = new GameObject[5];
		for (int i = 0; i < 5; i++)
			shop.car[i] = new GameObject ("car_" + i);
		// Camera.main returns the camera of the first active object that has one, which is this
		// object in the menu.
		GameObject camera = new GameObject ("camera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<rotCam> ();
	}

	static void mode ()
	{
		GameObject menu = new GameObject ("gameMode");
		menu.AddComponent<gameMode> ().click = menu.AddComponent<AudioSource> ();
	}

	/// <summary>
	/// The box spans size around position on every axis. Engine.Frame sends trigger messages only
	/// for pairs where at least one box is a trigger.
	/// </summary>
	static GameObject box (string name, Vector3 position, Vector3 size, bool trigger)
	{
		GameObject o = new GameObject (name);
		o.transform.position = position;
		BoxCollider b = o.AddComponent<BoxCollider> ();
		b.size = size;
		b.isTrigger = trigger;
		return o;
	}

	static void track ()
	{
		GameObject camera = new GameObject ("camera");
		camera.AddComponent<Camera> ();
		camera.transform.position = new Vector3 (0, 5, -10);
		// Centre 500 and size 2000 cover -500 to 1500 on x and z. The top face lies at y -0.5.
		box ("terrain", new Vector3 (500, -1, 500), new Vector3 (2000, 1, 2000), false).tag = "terrain";
		box ("limPoint", new Vector3 (-30, 1, 0), new Vector3 (4, 2, 4), true).tag = "limPoint";

		Transform[] gates = new Transform[5];
		// Gates stand at z 50, 100, ..., 250. contPoint expects them in this array order and wraps
		// back to gate_1 after gate_5.
		for (int i = 0; i < 5; i++)
			gates[i] = box ("gate_" + (i + 1), new Vector3 (0, 1, 50 * (i + 1)), new Vector3 (10, 4, 1), true).transform;
		// The flag sits at z 25, between the start and gate_1.
		GameObject flagPole = box ("flag", new Vector3 (0, 1, 25), new Vector3 (2, 2, 2), true);
		flagPole.AddComponent<flag> ();

		GameObject[] cars = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// All five cars share one spot and are triggers, so they overlap each other from the
			// first frame. contPoint ignores any collider that is not the next gate.
			cars[i] = box ("car_" + i, new Vector3 (0, 0.5f, 0), new Vector3 (2, 1, 4), true);
			cars[i].AddComponent<Rigidbody> ();
			// idCar is left at 0 on all five cars, so each of them scores as the player.
			cars[i].AddComponent<contPoint> ().gate = gates;
			cars[i].AddComponent<soundClash> ().audio = cars[i].AddComponent<AudioSource> ();
		}
		GameObject[] bots = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Bots start at x 6, 12 and 18. Their boxes are not triggers, but they still get
			// trigger messages when touching a gate or the flag.
			Vector3 start = new Vector3 (6 * (i + 1), 0.5f, 0);
			bots[i] = box ("bot_" + (i + 1), start, new Vector3 (2, 1, 4), false);
			bots[i].tag = "bot";
			bots[i].AddComponent<Rigidbody> ();
			pespBot bot = bots[i].AddComponent<pespBot> ();
			bot.idCar = i + 1;
			bot.pointResp = new GameObject ("pointResp_" + (i + 1));
			// Each bot's respawn point is its own starting place.
			bot.pointResp.transform.position = start;
			contPoint points = bots[i].AddComponent<contPoint> ();
			points.idCar = i + 1;
			points.gate = gates;
		}

		GameObject arrow = new GameObject ("arrow");
		arrow.transform.position = new Vector3 (0, 3, 0);
		loocGate look = arrow.AddComponent<loocGate> ();
		look.gate = gates;
		look.targetFlag = flagPole.transform;
		look.strelka = new GameObject ("strelka");
		look.strelka.AddComponent<Renderer> ();

		GameObject respawn = new GameObject ("resp");
		respawn.AddComponent<resp> ().target = System.Array.ConvertAll (cars, c => c.transform);
		timeTosStart countdown = new GameObject ("timeTosStart").AddComponent<timeTosStart> ();
		countdown.carBot = bots;
		countdown.carPlayer = cars;
		new GameObject ("sky").AddComponent<limSkyBox> ().point = camera;
		new GameObject ("sound").AddComponent<sound> ().s = new AudioSource[] { new GameObject ("music_1").AddComponent<AudioSource> (), new GameObject ("music_2").AddComponent<AudioSource> () };

		GameObject content = new GameObject ("generContent");
		content.transform.position = new Vector3 (0, 55, 0);
		// Turning 90 degrees about x points this object's forward, (0, 0, 1), to (0, -1, 0),
		// straight down onto the terrain.
		content.transform.rotation = Quaternion.Euler (90, 0, 0);
		generContent plants = content.AddComponent<generContent> ();
		plants.tree = new GameObject[] { new GameObject ("tree") };
		plants.grass = new GameObject[] { new GameObject ("grass") };
		plants.bush = new GameObject[] { new GameObject ("bush") };
		// Three of each plant kind.
		plants.Kol_tree = plants.Kol_grass = plants.Kol_bush = 3;
	}
}
