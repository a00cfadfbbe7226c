/*
 * Creates every object, component and reference the game scripts look up. Program calls Build
 * while Host.loaded is still false, so AddComponent sends no Awake here and every behaviour gets
 * Awake and Start from Host.Load instead. The GamePlayGlobal object carries the canvases, texts,
 * images, music and high-score objects. The Car object carries a Rigidbody, a box and its model,
 * skid and broken-bike prefabs. The GamePlay object carries the ground, obstacle and wall prefabs
 * and four materials. Objects passed to Host.Prefab stay out of the scene, children included,
 * until Instantiate copies them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene that the scripts look up, wired as the editor would have wired it. Art is blank:
/// nothing is drawn, materials and textures are empty.
/// </summary>
public static class Scene
{
	static GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// Size is the full extent of the box: two 6×3×10 boxes overlap only when their centers are
	/// under 6 apart on x, under 3 on y and under 10 on z.
	/// </summary>
	static GameObject Solid(string name, string tag, Vector3 size, GameObject parent = null)
	{
		GameObject go = Make(name, tag, parent);
		go.AddComponent<BoxCollider>().size = size;
		return go;
	}

	static T Part<T>(string name) where T : Component, new()
	{
		return Make(name).AddComponent<T>();
	}

	static GameObject Music(string name)
	{
		GameObject go = Make(name);
		go.AddComponent<AudioSource>().volume = 0;
		go.AddComponent<AudioManager>();
		return go;
	}

	// A car or bike model: four named wheels, a body that breaks, and its pieces.
	static GameObject Model(string name)
	{
		// Tagging the root player and marking it a prefab keeps the whole model, children
		// included, out of Host.Scene until it is instantiated.
		GameObject model = Host.Prefab(Make(name, "player"));
		model.transform.position = new Vector3(0, 1, 0);
		// Children are made after the model moves to (0, 1, 0) and keep their world position, the
		// origin, so the wheels and the body get local position (0, -1, 0).
		foreach (string wheel in new string[] { "FrontRight", "FrontLeft", "BackRight", "BackLeft" }) Make(wheel, "Untagged", model);
		GameObject body = Solid("Body", "Untagged", new Vector3(6, 3, 10), model);
		body.AddComponent<BrakeObject>();
		for (int i = 0; i < 3; i++)
		{
			// Each piece is a kinematic trigger, which Physics neither moves nor tests for
			// contact.
			GameObject piece = Make("Piece" + i, "CarPeices", body);
			piece.AddComponent<Rigidbody>().isKinematic = true;
			piece.AddComponent<SphereCollider>().isTrigger = true;
		}
		return model;
	}

	public static void Build()
	{
		GameObject global = Make("GamePlayGlobal");
		GamePlayGlobal g = global.AddComponent<GamePlayGlobal>();
		Make("jAddsReader", "Untagged", global).AddComponent<jAddsReader>();
		g.modeunlock = Part<Canvas>("modeunlock");
		g.bikecanvas = Part<Canvas>("bikecanvas");
		g.MainMenucanvas = Part<Canvas>("MainMenucanvas");
		g.Gameovercanvas = Part<Canvas>("Gameovercanvas");
		g.Gameplaycanvas = Part<Canvas>("Gameplaycanvas");
		g.purchasecanvas = Part<Canvas>("purchasecanvas");
		g.ChooseCarCanvas = Part<Canvas>("ChooseCarCanvas");
		g.tutorialcanvas = Part<Canvas>("tutorialcanvas");
		g.currentScore = Part<Text>("currentScore");
		g.currentScore.text = "0";
		g.HighestScore = Part<Text>("HighestScore");
		g.Currentscore_txt = Part<Text>("Currentscore_txt");
		g.Highscore_txt = Part<Text>("Highscore_txt");
		g.lock_image = Part<RawImage>("lock_image");
		g.sound = Part<RawImage>("sound");
		g.soundGameover = Part<RawImage>("soundGameover");
		g.highscoreimage = Part<RawImage>("highscoreimage");
		g.soundonoff = new Texture[] { new Texture { name = "sound on" }, new Texture { name = "sound off" } };
		g.CarLocks = new GameObject[] { Make("CarLock2"), Make("CarLock3") };
		g.facebookbtn = Make("facebookbtn");
		g.okbtn = Make("okbtn");
		g.facebooktext = Make("facebooktext");
		g.leftpanel = Make("leftpanel");
		g.rightpanel = Make("rightpanel");
		g.gameMusic = Music("gameMusic");
		g.menuMusic = Music("menuMusic");
		g.crashSFX = Music("crashSFX");
		GameObject scores = Make("HighScoreManager");
		scores.AddComponent<JHighScore>();
		scores.AddComponent<PlayServiceExample>();
		g.jHighScoreScript = scores;

		GameObject carObject = Make("Car");
		carObject.transform.position = new Vector3(0, 1.77f, 0);
		Car car = carObject.AddComponent<Car>();
		car.rb = carObject.AddComponent<Rigidbody>();
		// With drag 1, Physics multiplies the car's velocity by 1 − 1 × 0.02 = 0.98 each step.
		car.rb.drag = 1;
		carObject.AddComponent<BoxCollider>().size = new Vector3(6, 3, 10);
		car.GameCommonGlobalObject = global;
		car.carRenderPrefab = new GameObject[] { Model("Bike"), Model("Car1"), Model("Car2"), Model("Car3") };
		car.skidSprite = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			car.skidSprite[i] = Host.Prefab(Make("Skid" + i, "DriftSprite"));
			car.skidSprite[i].AddComponent<SkidMark>();
			car.skidSprite[i].AddComponent<Renderer>();
		}
		car.bikepartpref = Host.Prefab(Make("BrokenBike", "CarPeices"));
		car.ParticleCar = Make("ParticleCar");
		// The back line is a 400×20×2 box at z -70. With the car's half-depth of 5 and the line's
		// of 1, the car touches it only when its center is within 6 of z -70.
		car.backLine = Solid("backLine", "Finish", new Vector3(400, 20, 2));
		car.backLine.transform.position = new Vector3(0, 4, -70);

		GameObject play = Make("GamePlay");
		GamePlay gamePlay = play.AddComponent<GamePlay>();
		WallSpawn walls = play.AddComponent<WallSpawn>();
		ColorChanger colors = play.AddComponent<ColorChanger>();
		car.gamePlay = play;
		gamePlay.GameCommonGlobalObject = global;
		gamePlay.Car = carObject;
		gamePlay.Ground = Host.Prefab(Make("Ground"));
		gamePlay.Ground.AddComponent<Ground>();
		// GamePlay and WallSpawn take the eight obstacle and six wall prefabs in separate numbered
		// fields, filled one by one from these arrays.
		GameObject[] stones = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			stones[i] = Host.Prefab(Solid("Obsticle" + i, "Obsticle", new Vector3(12, 10, 12)));
			stones[i].AddComponent<Obsticle>();
		}
		gamePlay.Obsticle0 = stones[0];
		gamePlay.Obsticle1 = stones[1];
		gamePlay.Obsticle2 = stones[2];
		gamePlay.Obsticle3 = stones[3];
		gamePlay.Obsticle4 = stones[4];
		gamePlay.Obsticle5 = stones[5];
		gamePlay.Obsticle6 = stones[6];
		gamePlay.Obsticle7 = stones[7];
		GameObject[] wall = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			wall[i] = Host.Prefab(Solid("Walls" + i, "Wall", new Vector3(10, 20, 90)));
			wall[i].AddComponent<Wall>();
		}
		walls.Walls0 = wall[0];
		walls.Walls1 = wall[1];
		walls.Walls2 = wall[2];
		walls.Walls3 = wall[3];
		walls.Walls4 = wall[4];
		walls.Walls5 = wall[5];
		colors.Ground = new Material();
		colors.Obsticle = new Material();
		colors.Tree = new Material();
		colors.CarBody = new Material();

		// The MainCamera tag is what Camera.main looks up.
		GameObject camera = Make("Main Camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraFollow>().Car = carObject;
		Part<HUDFPS>("HUDFPS").fpss = Part<UILabel>("FPS label").gameObject;
		ActivateAnimation intro = Part<ActivateAnimation>("ActivateAnimation");
		intro.animation1 = Part<Animation>("TitleAnimation");
		intro.animation2 = Part<Animation>("PlayButtonAnimation");
		Part<Myinapp>("Myinapp");
		Part<MainMenu>("MainMenu");

		InvDatabase items = Part<InvDatabase>("ItemDatabase");
		// Items 0, 1 and 2 get level ranges 1 to 5, 2 to 6 and 3 to 7. Ids 1 and 2, which the
		// character equips, are among them.
		for (int i = 0; i < 3; i++) items.items.Add(new InvBaseItem { id = i, minItemLevel = 1 + i, maxItemLevel = 5 + i });
		GameObject character = Make("Character");
		character.AddComponent<InvEquipment>();
		character.AddComponent<EquipItems>().itemIDs = new int[] { 1, 2 };
		Part<EquipRandomItem>("EquipRandomItem").equipment = character.GetComponent<InvEquipment>();
	}
}
