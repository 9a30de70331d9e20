// The engine's part for this game: the build's scene list, and each scene's objects built when the scene
// loads, with the components and inspector values the scripts read. Blank placeholders stand for art
// and sound.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SimpleInputNamespace;

public static class Scenes {
	public static readonly string[] Build = { "MainMenuSCENE", "Garage", "LevelSelect", "Level1", "Level2", "Level3",
		"Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "Level10", "Level11", "Level12", "Level13",
		"Level14", "Level15", "FreeRide", "RetryScene" };

	public static void Use() {
		SceneManager.scenesInBuild = Build;
		SceneManager.sceneLoaded -= Load;
		SceneManager.sceneLoaded += Load;
	}

	static void Load(Scene scene) {
		switch (scene.name) {
			case "MainMenuSCENE": MainMenu(); break;
			case "Garage": Garage(); break;
			case "LevelSelect": LevelSelect(); break;
			case "RetryScene": Retry(); break;
			default: Level(); break;
		}
	}

	static GameObject Obj(string name, bool active = true, Transform parent = null) {
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent;
		obj.SetActive(active);
		return obj;
	}

	static T Add<T>(string name, bool active = true, Transform parent = null) where T : Component {
		return Obj(name, active, parent).AddComponent<T>();
	}

	static Material Mat(string name) { return new Material { name = name }; }

	static void MainMenu() {
		MainMenuScene menu = Add<MainMenuScene>("Menu");
		menu.infoPanel = Obj("InfoPanel", false);
		menu.SchoolParking2018Obj = Obj("Promo", false);
		Engine.Set(menu, "moneyText", Add<Text>("MoneyText"));
	}

	static void Garage() {
		GarageManager garage = Add<GarageManager>("Garage");
		garage.gameObject.AddComponent<AudioSource>();
		garage.bleep = new AudioClip { name = "bleep" };
		garage.succes = new AudioClip { name = "success" };
		garage.CarsInGarage = new GameObject[3];
		garage.tabelsForCars = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			garage.CarsInGarage[i] = Obj("GarageCar" + i);
			garage.tabelsForCars[i] = Obj("Table" + i, i == 0);
		}
		Engine.Set(garage, "moneyText", Add<Text>("MoneyText"));
		Engine.Set(garage, "boughts", new bool[3]);
		Engine.Set(garage, "BuyBut", Obj("Buy", false));
		Engine.Set(garage, "UseBut", Obj("Use"));
		Engine.Set(garage, "noMoneyPanel", Obj("NoMoneyPanel", false));
		Engine.Set(garage, "ShareeButton", Obj("Share"));
	}

	static void LevelSelect() {
		LevelSelector selector = Add<LevelSelector>("LevelSelect");
		LoadingScreen loading = selector.gameObject.AddComponent<LoadingScreen>();
		selector.LoadingScreenObj = loading.LoadingScreenObj = Obj("LoadingPanel", false);
		selector.slider = loading.slider = Add<Slider>("LoadingBar", true, selector.LoadingScreenObj.transform);
		selector.mapButtons = new GameObject[3];
		selector.MapLevels = new GameObject[3];
		int[] levels = { 6, 6, 3 };
		int level = 1;
		for (int m = 0; m < 3; m++) {
			selector.mapButtons[m] = Obj("MapButton" + (m + 1));
			MapLevels map = Add<MapLevels>("Map" + (m + 1), false);
			map.mapNO = m + 1;
			map.Levelss = new Button[levels[m]];
			for (int i = 0; i < levels[m]; i++) map.Levelss[i] = Add<Button>("Level" + level++ + "Button", true, map.transform);
			selector.MapLevels[m] = map.gameObject;
		}
	}

	static void Retry() {
		RetrySceneManager retry = Add<RetrySceneManager>("Retry");
		retry.nextLevelButton = Add<Button>("NextButton");
		retry.wonMode = Obj("WonPanel", false);
		retry.retryMode = Obj("RetryPanel", false);
		Engine.Set(retry, "money", Add<Text>("MoneyText"));
	}

	// A level, and FreeRide: the game manager with the three cars, the car's UI, the tutorial, the
	// steering buttons, a "Brake" zone allowing a left turn, a green and a red light, and the finish.
	static void Level() {
		GameManager manager = Add<GameManager>("GameManager");
		Add<AnalogSpeedConverter>("SpeedNeedle");
		manager.Cars = new GameObject[3];
		for (int i = 0; i < 3; i++) manager.Cars[i] = Car(i);
		Tutorial tutorial = Add<Tutorial>("Tutorial");
		tutorial.tutorialGob = Obj("TutorialPanel");
		tutorial.tutorialGob.AddComponent<xButton>();
		for (int side = -1; side <= 1; side += 2) {
			GameObject button = Obj(side < 0 ? "SteerLeft" : "SteerRight");
			button.AddComponent<Image>();
			AxisInputUI steer = button.AddComponent<AxisInputUI>();
			steer.axis.key = "Horizontal";
			steer.value = side;
		}
		LeftRight zone = Add<LeftRight>("BrakeZone");
		zone.gameObject.AddComponent<Collider>().tag = "Brake";
		zone.left = true;
		TrafficLight("GreenLight", true);
		TrafficLight("RedLight", false);
		Obj("Finish").AddComponent<Collider>().tag = "Green";
	}

	static GameObject Car(int index) {
		GameObject car = Obj("Car" + index);
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		car.AddComponent<noLoopSounds>().HornSFX = new AudioClip { name = "horn" };
		CarUserController controller = car.AddComponent<CarUserController>();
		controller.maxMotorTorque = 300;
		controller.maxBreakTorque = 1000;
		string[] wheels = { "FL", "FR", "RL", "RR" };
		foreach (string wheel in wheels) {
			WheelCollider collider = Add<WheelCollider>("Wheel" + wheel, true, car.transform);
			collider.radius = 0.35f;
			Add<CarWheel>("WheelMesh" + wheel, true, car.transform).targetWheel = collider;
			Engine.Set(controller, "wheel" + wheel, collider);
		}
		controller.frontLights = Obj("FrontLights", false, car.transform);
		controller.CenturaObj = Obj("SeatBelt", false, car.transform);
		controller.Schimbator = Obj("GearStick", true, car.transform);
		controller.Schimbator.AddComponent<Animator>();
		controller.firstCamera = Obj("FirstCamera", true, car.transform);
		controller.secondCamera = Obj("SecondCamera", false, car.transform);
		controller.semnalStanga = Add<Renderer>("LeftSignalLamp", true, car.transform);
		controller.semnalDreapta = Add<Renderer>("RightSignalLamp", true, car.transform);
		controller.BrakeLights = Add<Renderer>("BrakeLights", true, car.transform);
		controller.semnalMaterialON = Mat("signal on");
		controller.semnalMaterialOFF = Mat("signal off");
		controller.BrakeLightsON = Mat("brake lights on");
		controller.BrakeLightsOFF = Mat("brake lights off");
		controller.leftGob = Obj("LeftArrow", false, car.transform);
		controller.rightGob = Obj("RightArrow", false, car.transform);
		controller.upGob = Obj("UpArrow", false, car.transform);
		controller.signalAdvertisment = Obj("SignalPanel", false, car.transform);
		controller.speedAdvertisment = Obj("SpeedPanel", false, car.transform);
		controller.seatBeltAdvertisment = Obj("SeatBeltPanel", false, car.transform);
		controller.redLightAdvertisment = Obj("RedLightPanel", false, car.transform);
		controller.pointsText = Add<Text>("PointsText", true, car.transform);
		return car;
	}

	static void TrafficLight(string name, bool green) {
		SemaforScript light = Add<SemaforScript>(name);
		light.gameObject.AddComponent<Collider>().tag = "Semafor";
		light.Verde = green;
		light.Rosu = !green;
		light.VERDE = Add<Renderer>("GreenLamp", true, light.transform);
		light.GALBEN = Add<Renderer>("YellowLamp", true, light.transform);
		light.ROSU = Add<Renderer>("RedLamp", true, light.transform);
		light.VerdeOn = Mat("green on");
		light.verdeOff = Mat("green off");
		light.galbenOn = Mat("yellow on");
		light.galbenOff = Mat("yellow off");
		light.rosuOn = Mat("red on");
		light.rosuOff = Mat("red off");
	}
}
