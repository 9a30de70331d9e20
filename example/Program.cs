// Starts the game under the stand-in host and plays one session as a player would, printing what the
// scripts show at each step.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SimpleInputNamespace;

Scenes.Use();
SceneManager.LoadScene("MainMenuSCENE");
Engine.Step();
Say("Main menu: " + Text("MoneyText") + ", promo shown: " + Shown("Promo"));

Get<MainMenuScene>("Menu").GarageButton();
Engine.Step();
GarageManager garage = Get<GarageManager>("Garage");
Say("Garage: " + Text("MoneyText") + ", car 0 shown: " + Shown("GarageCar0") + ", Use shown: " + Shown("Use"));
garage.right();
Say("Right: car 1 shown: " + Shown("GarageCar1") + ", table 1 shown: " + Shown("Table1") + ", Buy shown: " + Shown("Buy"));
garage.BuyButton();
Say("Buy: no-money panel shown: " + Shown("NoMoneyPanel") + ", carsBought " + PlayerPrefs.GetInt("carsBought", 1));
Engine.Step(21);
Say("2 s later: no-money panel shown: " + Shown("NoMoneyPanel"));
garage.left();
Say("Left: car 0 shown: " + Shown("GarageCar0") + ", Use shown: " + Shown("Use"));
garage.UseButton();
Engine.Step();
Say("Use: carSelected " + PlayerPrefs.GetInt("carSelected") + ", scene " + SceneManager.GetActiveScene().name);

Get<MainMenuScene>("Menu").CareerButton();
Engine.Step();
LevelSelector selector = Get<LevelSelector>("LevelSelect");
selector.mapSeletor(0);
Engine.Step();
Say("Career: map 1 shown: " + Shown("Map1") + ", map 2 shown: " + Shown("Map2") + ", Level1 playable: "
	+ Get<Button>("Level1Button").interactable + ", Level3 playable: " + Get<Button>("Level3Button").interactable);
Slider bar = selector.slider;
selector.Select("Level1");
while (SceneManager.GetActiveScene().name != "Level1") {
	Say("  loading bar " + bar.value);
	Engine.Step();
}

CarUserController car = GameManager.instance.Cars[PlayerPrefs.GetInt("carSelected")].GetComponent<CarUserController>();
Say("Level1: current level " + GameManager.currentLevel + ", tutorial shown: " + Shown("TutorialPanel") + ", " + car.pointsText.text);
Get<Tutorial>("Tutorial").Xbutton();
Say("Tutorial closed: tutorial shown: " + Shown("TutorialPanel"));
car.centuraa();
Say("Belt on: belt shown: " + Shown("SeatBelt"));
car.AccelDown();
Drive(car, 2, 4, 6, 8);
car.SemnalStangaa();
Engine.Step();
Say("Left signal: lamp " + car.semnalStanga.material.name);
Trigger(car, "OnTriggerStay", "BrakeZone");
Say("In the zone: left arrow shown: " + Shown("LeftArrow") + ", up arrow shown: " + Shown("UpArrow"));
Get<AxisInputUI>("SteerLeft").OnPointerDown(new PointerEventData());
Engine.Step();
Trigger(car, "OnTriggerStay", "BrakeZone");
Say("Steer left: wheel angle " + car.wheelFL.steerAngle + ", left signal " + car.leftSignal);
Get<AxisInputUI>("SteerLeft").OnPointerUp(new PointerEventData());
Engine.Step(2);
Say("Wheel back: wheel angle " + car.wheelFL.steerAngle + ", left signal " + car.leftSignal + ", lamp " + car.semnalStanga.material.name);
Trigger(car, "OnTriggerExit", "BrakeZone");
Engine.Step();
Say("Out of the zone: left arrow shown: " + Shown("LeftArrow") + ", " + car.pointsText.text);
Trigger(car, "OnTriggerEnter", "GreenLight");
Engine.Step();
Say("Green light passed: " + car.pointsText.text);
Trigger(car, "OnTriggerEnter", "Finish");
Say("Finish: levelReached " + PlayerPrefs.GetInt("levelReached") + ", map1 " + PlayerPrefs.GetInt("map1")
	+ ", money " + PlayerPrefs.GetInt("money"));
Engine.Step(22);
ShowRetry();

Get<RetrySceneManager>("Retry").NextButton();
Engine.Step();
car = GameManager.instance.Cars[PlayerPrefs.GetInt("carSelected")].GetComponent<CarUserController>();
Say("Next: current level " + GameManager.currentLevel + ", tutorial shown: " + Shown("TutorialPanel"));
car.centuraa();
car.AccelDown();
Drive(car, 4, 8);
Trigger(car, "OnTriggerEnter", "RedLight");
Engine.Step();
Say("Red light: red-light panel shown: " + Shown("RedLightPanel") + ", " + car.pointsText.text + ", brake lights "
	+ car.BrakeLights.material.name);
Engine.Step(22);
ShowRetry();

Get<RetrySceneManager>("Retry").Retry();
Engine.Step();
car = GameManager.instance.Cars[PlayerPrefs.GetInt("carSelected")].GetComponent<CarUserController>();
Say("Retry: scene " + SceneManager.GetActiveScene().name + ", " + car.pointsText.text);
car.PauseButton();
Engine.Step();
Say("Pause: scene " + SceneManager.GetActiveScene().name + ", " + Text("MoneyText") + ", promo shown: " + Shown("Promo"));
Get<MainMenuScene>("Menu").QuitButton();
Say("Quit: index " + PlayerPrefs.GetInt("index"));

static void Say(string line) { Console.WriteLine(line); }
static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
static bool Shown(string name) { return GameObject.Find(name) != null; }
static string Text(string name) { return Get<Text>(name).text; }

// In place of physics, the host sets the body's speed and the wheel's rpm.
static void Drive(CarUserController car, params float[] speeds) {
	foreach (float speed in speeds) {
		car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, speed);
		car.wheelFL.rpm = speed * 60 / (2 * Mathf.PI * car.wheelFL.radius);
		Engine.Step();
		Say("  " + speed + " m/s: gear " + car.CurrentGear + ", rpm " + Mathf.Round(car.currentRPM) + ", pitch " + car.GetComponent<AudioSource>().pitch
			+ ", needle " + Mathf.Round(AnalogSpeedConverter.thisSpeedo.transform.localEulerAngles.z) + ", torque " + car.wheelFL.motorTorque + ", " + car.pointsText.text);
	}
}

static void Trigger(CarUserController car, string message, string zone) {
	car.gameObject.SendMessage(message, Get<Collider>(zone));
}

static void ShowRetry() {
	Say("Retry screen: " + Text("MoneyText") + ", won panel shown: " + Shown("WonPanel") + ", retry panel shown: "
		+ Shown("RetryPanel") + ", Next enabled: " + Get<Button>("NextButton").interactable + ", ad " + PlayerPrefs.GetInt("ad"));
}
