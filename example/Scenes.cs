// The host's part for this game: the four scenes in build order, each built in code with only the
// objects that the scripts' fields, tags and name lookups need. No level art: textures and sound
// clips are blank placeholders with names.
using EngineHost;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The position in this list is the build index: Begin loads the first, and Host.SceneAt turns
	/// an index back into a name.
	/// </summary>
	public static void Register()
	{
		Host.AddScene("mainMenu", MainMenu);
		Host.AddScene("LoadingLevel1", LoadingLevel1);
		Host.AddScene("level1", Level1);
		Host.AddScene("about", About);
	}

	/// <summary>
	/// AddComponent(Type) returns a Component, so this casts it to the type asked for.
	/// </summary>
	static T Add<T>(GameObject owner) where T : Component => (T)owner.AddComponent(typeof(T));

	/// <summary>
	/// Every placed object sits at y 0, and its parent stays null unless one is given.
	/// </summary>
	static GameObject Place(string name, float x, float z, Transform parent = null)
	{
		GameObject thing = new GameObject(name);
		thing.transform.position = new Vector3(x, 0, z);
		thing.transform.parent = parent;
		return thing;
	}

	static GUIText Text(string name, string text)
	{
		GUIText label = Add<GUIText>(new GameObject(name));
		label.text = text;
		return label;
	}

	static AudioSource Sound(GameObject owner, string clip, float seconds)
	{
		AudioSource source = Add<AudioSource>(owner);
		source.clip = new AudioClip(clip, seconds);
		return source;
	}

	/// <summary>
	/// The camera's AudioListener gets the same enabled state, so cameras made off, such as
	/// GameOverCamera and WinCamera, also start with their listener off.
	/// </summary>
	static Camera Camera(string name, bool enabled)
	{
		Camera camera = Add<Camera>(new GameObject(name));
		camera.enabled = enabled;
		Add<AudioListener>(camera.gameObject).enabled = enabled;
		return camera;
	}

	static GUITexture Frame(string name, string texture)
	{
		GUITexture frame = Add<GUITexture>(new GameObject(name));
		frame.texture = new Texture { name = texture };
		return frame;
	}

	static void MainMenu()
	{
		Camera camera = Camera("MenuCamera", true);
		Sound(camera.gameObject, "menuMusic", 8);
		WaitMusicInLevelMenu music = Add<WaitMusicInLevelMenu>(camera.gameObject);
		Add<WaitMusicMenu>(camera.gameObject);
		// Left disabled, it gets neither Start nor Update from the host until something enables
		// it.
		Add<PlaySoundAtInterval>(camera.gameObject).enabled = false;
		GUIText newGame = Text("New", "NEW GAME");
		SetColorTextNew onNew = Add<SetColorTextNew>(newGame.gameObject);
		onNew.newGame = newGame;
		onNew.cameraIni = camera;
		GUIText credit = Text("Credit", "CREDITS");
		SetColorTextCredit onCredit = Add<SetColorTextCredit>(credit.gameObject);
		onCredit.credit = credit;
		onCredit.cameraIni = camera;
		music._new = newGame.transform;
		music._credit = credit.transform;
	}

	static void LoadingLevel1()
	{
		// In the type argument the name means the LoadingLevel1 script class, not this method,
		// since C# looks up only types there.
		Add<LoadingLevel1>(Text("Loading", "LOADING...").gameObject);
	}

	static void About()
	{
		GUIText credits = Text("Credits", "CREDITS");
		Add<LoadingAboutToMainMenu>(credits.gameObject);
		Add<DisableMouse>(credits.gameObject);
	}

	static void Level1()
	{
		// Named and tagged Jeep, so Host.Find reaches it either way; Program's contact commands
		// need it as the mover.
		GameObject jeep = Place("Jeep", 0, 0);
		jeep.tag = "Jeep";
		Add<Rigidbody>(jeep);
		Add<Collider>(jeep);
		Add<AudioSource>(jeep);
		Car car = Add<Car>(jeep);
		// Front wheels sit at z +1.5, ahead of the body along Vector3.forward, and the back ones
		// at -1.5; all four are children of the jeep.
		car.wheelFL = Add<Wheel>(Place("WheelFL", -1, 1.5f, jeep.transform)).transform;
		car.wheelFR = Add<Wheel>(Place("WheelFR", 1, 1.5f, jeep.transform)).transform;
		car.wheelBL = Add<Wheel>(Place("WheelBL", -1, -1.5f, jeep.transform)).transform;
		car.wheelBR = Add<Wheel>(Place("WheelBR", 1, -1.5f, jeep.transform)).transform;
		car.frontWheelSteering = car.frontWheelDrive = true;
		car.minSteeringAngle = 10;
		car.maxSteeringAngle = 30;
		car.highSpeed = 20;
		car.motorDrag = 2;
		car.maxAcceleration = 30;
		car.maxMotorSpeed = 30;
		car.minTorque = 60;
		car.maxTorque = 300;
		SoundController jeepSound = Add<SoundController>(jeep);
		jeepSound.enabled = false;
		// With loop set below, the stub's Play gives this source an endless clip end, so once
		// played it stays listed as playing until Stop.
		jeepSound.jeepSound = Sound(Place("JeepSound", 0, 0, jeep.transform), "engine", 2);
		jeepSound.jeepSound.loop = true;
		jeepSound.jeepSound.volume = 0.5f;

		Camera jeepCamera = Camera("JeepCamera", true);
		Add<SmoothFollow2>(jeepCamera.gameObject).target = jeep.transform;
		Radar radar = Add<Radar>(jeepCamera.gameObject);
		radar.enabled = false;
		radar.centerObject = jeep.transform;
		radar.radarBG = new Texture { name = "radarBG" };
		radar.blip = new Texture { name = "blip" };
		radar.blipChasing = new Texture { name = "blipChasing" };
		radar.blipPlayer = new Texture { name = "blipPlayer" };
		Add<WaitMusicMenuController>(jeepCamera.gameObject).car = jeep.transform;

		// Made without the Camera helper, so unlike the helper's cameras this one carries no
		// AudioListener.
		Camera mapCamera = Add<Camera>(new GameObject("MapCamera"));
		MiniMap map = Add<MiniMap>(mapCamera.gameObject);
		map.cameraJeep = jeepCamera;
		map.target = jeep;
		map.guiMinimizado = Frame("MapSmallFrame", "mapSmall");
		map.guiMaximizado = Frame("MapFullFrame", "mapFull");
		map.guiWheel = Frame("MapWheel", "mapWheel");

		Camera gameOverCamera = Camera("GameOverCamera", false);
		Camera winCamera = Camera("WinCamera", false);
		GUIText collect = Text("Collect", "COLLECT THE 7 TIME POINTS");
		GUIText warning = Text("Warning", "CAUTION: TURN BACK");
		warning.enabled = false;
		GUIText km = Text("Km", "");
		GUIText time = Text("Time", "");
		Add<TimeINI>(time.gameObject);
		GUIText items = Text("Items", "");
		GUIText gameOverText = Text("GameOverText", "GAME OVER");
		GUIText winText = Text("YouWinText", "YOU WIN");
		// The same two emitters are handed to GameOver, YouWin and CollisionManager, so all three
		// act on one Splash and one Dust.
		ParticleEmitter water = Add<ParticleEmitter>(new GameObject("Splash"));
		ParticleEmitter dust = Add<ParticleEmitter>(new GameObject("Dust"));
		GameObject barrier = Place("Barrier", 0, 150);
		barrier.tag = "Barreira";
		Add<Collider>(barrier);
		PauseGame pause = Add<PauseGame>(new GameObject("Pause"));
		pause.car = jeep.transform;
		// The name matters for Describe: Host.Show prints a named texture by its name, while an
		// unnamed Texture2D would print as its size and first pixel, here 1x1 and a colour.
		pause.Textures = new Texture2D(1, 1) { name = "pauseFlash" };

		GameOver gameOver = Add<GameOver>(new GameObject("GameOver"));
		gameOver.car = jeep.transform;
		gameOver.cameraGameOver = gameOverCamera;
		gameOver.cameraJeep = jeepCamera;
		gameOver.cameraMap = mapCamera;
		gameOver.wheel1 = car.wheelFL;
		gameOver.wheel2 = car.wheelFR;
		gameOver.wheel3 = car.wheelBL;
		gameOver.wheel4 = car.wheelBR;
		gameOver.gameOverText = gameOverText;
		gameOver.poeiraParticule = dust;
		gameOver.aguaParticule = water;
		YouWin youWin = Add<YouWin>(new GameObject("YouWin"));
		youWin.car = jeep.transform;
		youWin.camerayouWin = winCamera;
		youWin.cameraJeep = jeepCamera;
		youWin.cameraMap = mapCamera;
		youWin.wheel1 = car.wheelFL;
		youWin.wheel2 = car.wheelFR;
		youWin.wheel3 = car.wheelBL;
		youWin.wheel4 = car.wheelBR;
		youWin.youWinText = winText;
		youWin.poeiraParticule = dust;
		youWin.aguaParticule = water;

		// On the jeep itself, so contacts given with the jeep as mover, and so every hit, stay or
		// leave command, reach it.
		CollisionManager manager = Add<CollisionManager>(jeep);
		manager.particule = water;
		manager.poeiraParticule = dust;
		manager.pauseGame = pause.transform;
		manager.cameraJeep = jeepCamera;
		manager.flWhell = car.wheelFL;
		manager.frWhell = car.wheelFR;
		manager.blWhell = car.wheelBL;
		manager.brWhell = car.wheelBR;
		manager.barreira = barrier.transform;
		manager.collect = collect;
		manager.cuidadoTxt = warning;
		manager._km = km;
		manager.time_count = time;
		manager.countItensToGuiText = items;
		manager.countCollectedItens = Add<CountCollectedItens>(new GameObject("ItemCount")).transform;
		manager.alarm = new AudioClip("alarm", 1);
		manager.audioWater = new AudioClip("water", 1);
		// One time point at a time, each 60 units or more from the last, all within the radar's reach.
		float[] x = { 0, 60, 90, 40, -20, -80, -60 }, z = { 80, 100, 40, -30, -60, -20, 60 };
		// For example, TimePoint1 at (0, 80) and TimePoint2 at (60, 100) lie sqrt(60² + 20²),
		// about 63.2 units, apart.
		for (int i = 0; i < 7; i++)
		{
			// Taken out of the scene's object list, the template gets no Awake, Start or Update;
			// it only waits to be copied.
			GameObject point = Host.Prefab(new GameObject("TimePoint" + (i + 1)));
			point.tag = point.name;
			Add<Collider>(point);
			Add<TimePoint>(point);
			Add<RotateObjects>(point);
			Add<EnemyPositionRadar>(point);
			// The field names are built from the point's name, as prefabTimePoint1 and
			// positionTimePoint1; GetField finds public instance fields only and returns null for
			// a missing name, making SetValue throw.
			typeof(CollisionManager).GetField("prefab" + point.name).SetValue(manager, point.transform);
			typeof(CollisionManager).GetField("position" + point.name).SetValue(manager, Place(point.name + "Position", x[i], z[i]).transform);
		}

		Add<Collider>(Place("Pond", 20, 20)).tag = "WaterSplash";
		GameObject zone = Place("SoundZone", -20, 20);
		// A trigger: enter and exit commands on SoundZone send the jeep's collider to its
		// SoundToggler.
		Add<Collider>(zone).isTrigger = true;
		Add<SoundToggler>(zone);
		GameObject rock = Place("Rock", 10, -10);
		Add<Collider>(rock);
		// Sound leaves an AudioSource with the crash clip on the rock; ColliderFrente is given
		// only that clip.
		Add<ColliderFrente>(rock).audioCollision = Sound(rock, "crash", 0.5f).clip;
		GameObject roof = Place("Roof", -10, -10);
		Add<Collider>(roof);
		Add<ColliderTeto>(roof).audioCollision = Sound(roof, "roofCrash", 0.5f).clip;
		Add<Restart>(new GameObject("Restart"));
		// Left off and made without the helper, so it has no AudioListener.
		Camera followCamera = Add<Camera>(new GameObject("FollowCamera"));
		followCamera.enabled = false;
		Add<SmoothFollow>(followCamera.gameObject).target = jeep.transform;
	}
}
