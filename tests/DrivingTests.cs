/*
 * Runs the car scripts in a loaded level without physics. Helpers set the body speed and wheel rpm
 * by hand, or send trigger messages with a named scene collider, and then step one frame so the
 * scripts react. Each test reads back wheel torques and steer angles, material names, the static
 * points and money, PlayerPrefs counters and the active scene. Points, won and moneyInCurrentGame
 * are static, so tests assign them directly between calls. Loading a level clears the points left
 * by an earlier run.
 */
using UnityEngine;
using Xunit;

// The car, its controls, the driving rules, finishing a level, the traffic light and the route
// gizmos.
public class DrivingTests : GameTest {
	// In place of physics, sets the body's speed and the wheel's rpm, then runs a frame.
	static void Drive(CarUserController car, float speed) {
		car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, speed);
		// Converts metres per second along z into revolutions per minute: speed times 60 seconds,
		// divided by the wheel's circumference 2πr, so the rpm agrees with the body's velocity.
		car.wheelFL.rpm = speed * 60 / (2 * Mathf.PI * car.wheelFL.radius);
		Engine.Step();
	}

	static void Send(CarUserController car, string message, string zone) {
		// Runs the named trigger handler (OnTriggerEnter, OnTriggerStay or OnTriggerExit) on the
		// car's scripts, passing the collider of the scene object called zone, so no physics
		// contact is needed.
		car.gameObject.SendMessage(message, Get<Collider>(zone));
	}

	/// <summary>
	/// Reads the z rotation, in degrees, of the object held in AnalogSpeedConverter.thisSpeedo.
	/// </summary>
	static float Needle { get { return AnalogSpeedConverter.thisSpeedo.transform.localEulerAngles.z; } }

	[Fact]
	public void PedalsDriveBrakeAndReverseTheCarAndTheNeedleFollows() {
		Load("Level2");
		CarUserController car = Car;
		// Toggles centuraa first, so driving here does not add the points that driving after
		// centuraa is toggled back off adds in the speeding test.
		car.centuraa();
		car.AccelDown();
		Drive(car, 1);
		// With the accelerator down, each front wheel gets 300 / 3.83, about 78.33, of motor
		// torque, checked to three decimals.
		Assert.Equal(300 / 3.83f, car.wheelFL.motorTorque, 3);
		Assert.Equal(300 / 3.83f, car.wheelFR.motorTorque, 3);
		// The needle reads 209 at 1 m/s and 15 at 50 m/s.
		Assert.Equal(209, Needle, 3);
		Drive(car, 50);
		Assert.Equal(15, Needle, 3);
		// The first DriveModee call gives both front wheels -200 torque and clears the Animator's
		// Drivemode flag; the second call sets the flag again.
		car.DriveModee();
		Engine.Step();
		Assert.Equal(-200, car.wheelFL.motorTorque);
		Assert.Equal(-200, car.wheelFR.motorTorque);
		Assert.False(car.Schimbator.GetComponent<Animator>().GetBool("Drivemode"));
		car.DriveModee();
		Assert.True(car.Schimbator.GetComponent<Animator>().GetBool("Drivemode"));
		// The accelerator is released before braking: with the brake down, motor torque is 0, all
		// four wheels get 1000 brake torque and the lights take the brake lights on material.
		car.AccelUp();
		car.BrakeDown();
		Engine.Step();
		Assert.Equal(0, car.wheelFL.motorTorque);
		Assert.Equal(new[] { 1000f, 1000f, 1000f, 1000f }, new[] { car.wheelFL.brakeTorque, car.wheelFR.brakeTorque, car.wheelRL.brakeTorque, car.wheelRR.brakeTorque });
		Assert.Equal("brake lights on", car.BrakeLights.material.name);
		car.BrakeUp();
		Engine.Step();
		Assert.Equal(0, car.wheelRR.brakeTorque);
		Assert.Equal("brake lights off", car.BrakeLights.material.name);
		// Moving the rear-left wheel collider and stepping one frame must move the WheelMeshRL
		// object to the same world position.
		car.wheelRL.transform.position = new Vector3(1, 2, 3);
		Engine.Step();
		Assert.Equal(new Vector3(1, 2, 3), Get<CarWheel>("WheelMeshRL").transform.position);
	}

	[Fact]
	public void GearsShiftOneAFrameUpAndDownWithThePitch() {
		Load("Level2");
		CarUserController car = Car;
		car.centuraa();
		car.AccelDown();
		// Takes seven gear samples: four frames accelerating at 8 m/s, then three coasting at 2
		// m/s. The expected gears 1, 2, 3, 3 and then 2, 1, 1 show one step per frame, a hold at 3
		// at 8 m/s and a drop back to 1 at 2 m/s.
		int[] gears = new int[7];
		for (int i = 0; i < 4; i++) {
			Drive(car, 8);
			gears[i] = car.CurrentGear;
		}
		// The engine pitch is 1 while accelerating and 0.9 on the frame after the accelerator is
		// released.
		Assert.Equal(1f, car.GetComponent<AudioSource>().pitch);
		car.AccelUp();
		Drive(car, 8);
		Assert.Equal(0.9f, car.GetComponent<AudioSource>().pitch);
		for (int i = 4; i < 7; i++) {
			Drive(car, 2);
			gears[i] = car.CurrentGear;
		}
		Assert.Equal(new[] { 1, 2, 3, 3, 2, 1, 1 }, gears);
	}

	[Fact]
	public void ControlsBlinkToggleSwitchHonkAndPause() {
		Load("Level2");
		CarUserController car = Car;
		car.SemnalStangaa();
		Engine.Step();
		// Reads the emission red in two consecutive frames; the value must differ between them for
		// the lamp to count as blinking.
		float glow = car.semnalStanga.material.GetColor("_EmissionColor").r;
		Engine.Step();
		Assert.NotEqual(glow, car.semnalStanga.material.GetColor("_EmissionColor").r);
		Assert.Equal("signal on", car.semnalStanga.material.name);
		Assert.Equal("signal off", car.semnalDreapta.material.name);
		// Turning on the right signal turns the left one off.
		car.SemnalDreaptaa();
		Engine.Step();
		Assert.Equal("signal off", car.semnalStanga.material.name);
		Assert.Equal("signal on", car.semnalDreapta.material.name);
		// Avarii toggles: the first call turns the left lamp on and the second turns it off again.
		car.Avarii();
		Engine.Step();
		Assert.Equal("signal on", car.semnalStanga.material.name);
		car.Avarii();
		Engine.Step();
		Assert.Equal("signal off", car.semnalStanga.material.name);
		// centuraa, FrontLights and secondCameraDown/Up each flip objects on or off. The second
		// round must restore every flag checked after the first.
		car.centuraa();
		car.FrontLights();
		car.secondCameraDown();
		Assert.True(car.Centura && car.CenturaObj.activeSelf && car.frontLights.activeSelf && car.secondCamera.activeSelf && !car.firstCamera.activeSelf);
		car.centuraa();
		car.FrontLights();
		car.secondCameraUp();
		Assert.True(!car.Centura && !car.CenturaObj.activeSelf && !car.frontLights.activeSelf && !car.secondCamera.activeSelf && car.firstCamera.activeSelf);
		// The horn is observed through console output, which Printed captures.
		Assert.Contains("horn", Printed(car.GetComponent<noLoopSounds>().Hornn));
		// The label shows the static points with a P: prefix after one frame.
		CarUserController.points = 7;
		Engine.Step();
		Assert.Equal("P: 7", car.pointsText.text);
		// Keeps a reference before pausing, because Unity's == reports a destroyed object as null.
		// PauseButton must load the main menu and destroy this manager.
		GameManager manager = GameManager.instance;
		car.PauseButton();
		Engine.Step();
		Assert.Equal("MainMenuSCENE", Scene);
		Assert.True(manager == null);
	}

	[Fact]
	public void SignalsCancelWhenTheWheelComesBackToCentre() {
		Load("Level2");
		CarUserController car = Car;
		// For either steering button, a left signal set before steering survives while the button
		// is held. It is cleared, together with rightSignal, once the button is released and the
		// wheel returns to centre.
		foreach (string side in new[] { "SteerLeft", "SteerRight" }) {
			car.SemnalStangaa();
			Get<SimpleInputNamespace.AxisInputUI>(side).OnPointerDown(null);
			Engine.Step();
			Assert.True(car.leftSignal);
			Get<SimpleInputNamespace.AxisInputUI>(side).OnPointerUp(null);
			Engine.Step();
			Assert.False(car.leftSignal || car.rightSignal);
		}
	}

	// The zone allows a left turn; a signal, a straight-ahead zone or a zone with no direction satisfies it.
	[Fact]
	public void BrakeZoneCostsThreeUnlessSatisfied() {
		Load("Level2");
		CarUserController car = Car;
		// The test edits the zone's left, right and up flags between passes. OnTriggerStay shows
		// the arrow object for each flag that is set (only left here), and OnTriggerExit applies
		// the rule.
		LeftRight zone = Get<LeftRight>("BrakeZone");
		Send(car, "OnTriggerStay", "BrakeZone");
		Assert.True(car.leftGob.activeSelf && !car.rightGob.activeSelf && !car.upGob.activeSelf);
		// Leaving with no signal on costs 3 points and shows signalAdvertisment.
		Send(car, "OnTriggerExit", "BrakeZone");
		Assert.False(car.leftGob.activeSelf);
		Assert.Equal(3, CarUserController.points);
		Assert.True(car.signalAdvertisment.activeSelf);
		// The left signal is on during the stay and switched to right before the exit; this pass
		// adds no points.
		car.SemnalStangaa();
		Send(car, "OnTriggerStay", "BrakeZone");
		car.SemnalDreaptaa();
		Send(car, "OnTriggerExit", "BrakeZone");
		// Clearing rightSignal leaves no signal on, so only the zone flags decide the remaining
		// passes.
		car.rightSignal = false;
		zone.up = true;
		Send(car, "OnTriggerStay", "BrakeZone");
		Send(car, "OnTriggerExit", "BrakeZone");
		// With no direction flag set, an unsignalled pass is free and the total stays at 3.
		zone.up = zone.left = false;
		Send(car, "OnTriggerStay", "BrakeZone");
		Send(car, "OnTriggerExit", "BrakeZone");
		Assert.Equal(3, CarUserController.points);
		// Setting right makes an unsignalled pass cost again: 3 + 3 = 6.
		zone.right = true;
		Send(car, "OnTriggerStay", "BrakeZone");
		Send(car, "OnTriggerExit", "BrakeZone");
		Assert.Equal(6, CarUserController.points);
	}

	[Fact]
	public void SpeedingAndTheBeltEachCostOnce() {
		Load("Level2");
		CarUserController car = Car;
		car.centuraa();
		// At 10 m/s nothing is charged. At 11 and then 12 m/s the speeding cost of 10 is applied
		// once across both frames.
		Drive(car, 10);
		Assert.Equal(0, CarUserController.points);
		Drive(car, 11);
		Drive(car, 12);
		Assert.Equal(10, CarUserController.points);
		Assert.True(car.speedAdvertisment.activeSelf);
		// Turning centuraa off and driving two frames at 1 m/s adds 9 once: 10 + 9 = 19.
		car.centuraa();
		Drive(car, 1);
		Drive(car, 1);
		Assert.Equal(19, CarUserController.points);
		Assert.True(car.seatBeltAdvertisment.activeSelf);
		// Within 21 more frames both warning objects are hidden again.
		Engine.Step(21);
		Assert.False(car.speedAdvertisment.activeSelf || car.seatBeltAdvertisment.activeSelf);
	}

	[Fact]
	public void RedLightCosts21OnceButNotJustAfterGreenNorInFreeRide() {
		// In FreeRide a red light plus 30 extra points does not end the run: after 25 frames the
		// scene is still FreeRide.
		Load("FreeRide");
		Send(Car, "OnTriggerEnter", "RedLight");
		CarUserController.points += 30;
		Engine.Step(25);
		Assert.Equal("FreeRide", Scene);
		Car.PauseButton();
		Load("Level2");
		CarUserController car = Car;
		// A red 25 frames after the first green and one 10 frames after the second green cost
		// nothing. A red 40 frames after the second green costs 21, so the window after a green
		// ends somewhere between 25 and 40 frames.
		Send(car, "OnTriggerEnter", "GreenLight");
		Engine.Step(25);
		Send(car, "OnTriggerEnter", "RedLight");
		Assert.Equal(0, CarUserController.points);
		Engine.Step(30);
		Send(car, "OnTriggerEnter", "GreenLight");
		Engine.Step(10);
		Send(car, "OnTriggerEnter", "RedLight");
		Assert.Equal(0, CarUserController.points);
		Engine.Step(30);
		Send(car, "OnTriggerEnter", "RedLight");
		// Two reds in a row charge 21 only once, set isBreaking and show redLightAdvertisment.
		Send(car, "OnTriggerEnter", "RedLight");
		Assert.Equal(21, CarUserController.points);
		Assert.True(car.redLightAdvertisment.activeSelf && car.isBreaking);
	}

	[Fact]
	public void TwentyOnePointsLoseTheRunAfterTwoSeconds() {
		// Reaches Level2 through the retry screen: finishing Level1 leads to RetryScene within 22
		// frames, and NextButton opens the next level.
		Load("Level1");
		Send(Car, "OnTriggerEnter", "Finish");
		Engine.Step(22);
		Get<RetrySceneManager>("Retry").NextButton();
		Engine.Step();
		CarUserController car = Car;
		// With 21 points the run ends on the next frame: isBreaking is set, won is false and the
		// pay is 0. The scene stays Level2 for 18 more frames and is RetryScene 4 frames later,
		// showing Money: 0.
		CarUserController.points = 21;
		Engine.Step();
		Assert.True(car.isBreaking);
		Assert.False(CarUserController.won);
		Assert.Equal(0, CarUserController.moneyInCurrentGame);
		Engine.Step(18);
		Assert.Equal("Level2", Scene);
		Engine.Step(4);
		Assert.Equal("RetryScene", Scene);
		Assert.Equal("Money: 0", Get<UnityEngine.UI.Text>("MoneyText").text);
	}

	[Fact]
	public void GreenFinishPaysByPointsAndCountsTheLevel() {
		Load("Level1");
		CarUserController car = Car;
		Send(car, "OnTriggerEnter", "Finish");
		Assert.Equal(3, PlayerPrefs.GetInt("map1"));
		Assert.True(CarUserController.won);
		// Maps points to pay, checked at each band's ends: 0 pays 2000, 1 to 5 pay 1500, 6 to 13
		// pay 1000, 14 to 19 pay 500 and 20 pays 300. Each finish sets moneyInCurrentGame to that
		// pay and adds it to the saved money; for example, 6 points adds 1000.
		var bands = new (int points, int pay)[] { (0, 2000), (1, 1500), (5, 1500), (6, 1000), (13, 1000), (14, 500), (19, 500), (20, 300) };
		foreach (var band in bands) {
			int money = PlayerPrefs.GetInt("money");
			CarUserController.points = band.points;
			Send(car, "OnTriggerEnter", "Finish");
			Assert.Equal(band.pay, CarUserController.moneyInCurrentGame);
			Assert.Equal(money + band.pay, PlayerPrefs.GetInt("money"));
		}
		// Repeated finishes on Level1 leave levelReached at 1 and map1 at 3.
		Assert.Equal(1, PlayerPrefs.GetInt("levelReached"));
		Assert.Equal(3, PlayerPrefs.GetInt("map1"));
		// Each level maps to its counter key: Level6 to map1, Level7 and Level12 to map2, Level13
		// and Level15 to map3. A finish raises that key by one over its current value, read with
		// default 2; for example, map1 goes from 3 to 4.
		foreach (var level in new[] { ("Level6", "map1"), ("Level7", "map2"), ("Level12", "map2"), ("Level13", "map3"), ("Level15", "map3") }) {
			GameManager.currentLevel = level.Item1;
			int count = PlayerPrefs.GetInt(level.Item2, 2);
			Send(car, "OnTriggerEnter", "Finish");
			Assert.Equal(count + 1, PlayerPrefs.GetInt(level.Item2));
		}
		// After all these finishes the run moves to RetryScene within 22 frames.
		Engine.Step(22);
		Assert.Equal("RetryScene", Scene);
	}

	[Fact]
	public void TerrainPaysOnLevels13To15Only() {
		Load("Level13");
		CarUserController car = Car;
		// Builds a collider tagged Terrain here, so the terrain finish runs without a scene
		// object.
		Collider terrain = new GameObject("Terrain").AddComponent<Collider>();
		terrain.tag = "Terrain";
		CarUserController.points = 14;
		car.gameObject.SendMessage("OnTriggerEnter", terrain);
		// On Level13, 14 points pay 500 into both moneyInCurrentGame and the saved money and set
		// won, but raise neither levelReached nor map3.
		Assert.Equal(500, CarUserController.moneyInCurrentGame);
		Assert.Equal(500, PlayerPrefs.GetInt("money"));
		Assert.Equal(0, PlayerPrefs.GetInt("levelReached") + PlayerPrefs.GetInt("map3"));
		Assert.True(CarUserController.won);
		// On terrain, 21 points pay 0 and leave the saved money at 500. On Level12 even 0 points
		// add nothing.
		CarUserController.points = 21;
		car.gameObject.SendMessage("OnTriggerEnter", terrain);
		Assert.Equal(0, CarUserController.moneyInCurrentGame);
		Assert.Equal(500, PlayerPrefs.GetInt("money"));
		GameManager.currentLevel = "Level12";
		CarUserController.points = 0;
		car.gameObject.SendMessage("OnTriggerEnter", terrain);
		Assert.Equal(500, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void TrafficLightShowsEachLampFromItsFlag() {
		Load("Level2");
		SemaforScript light = Get<SemaforScript>("RedLight");
		// After the load's frame only red is on. After Rosu is cleared, Galben is set and a frame
		// runs, each lamp's shared material follows its flag.
		Assert.Equal(new[] { "green off", "yellow off", "red on" }, new[] { light.VERDE.sharedMaterial.name, light.GALBEN.sharedMaterial.name, light.ROSU.sharedMaterial.name });
		light.Rosu = false;
		light.Galben = true;
		Engine.Step();
		Assert.Equal(new[] { "green off", "yellow on", "red off" }, new[] { light.VERDE.sharedMaterial.name, light.GALBEN.sharedMaterial.name, light.ROSU.sharedMaterial.name });
	}

	[Fact]
	public void PathDrawsALineToEachNodeAndASphereOnAllButTheFirst() {
		// With three child nodes at x = 0, 1 and 2, Gizmos.drawn records a line from each node to
		// the next and a 0.5 sphere on the later node, so node 0 gets no sphere.
		Path path = new GameObject("Path").AddComponent<Path>();
		for (int i = 0; i < 3; i++) {
			Node node = new GameObject("Node" + i).AddComponent<Node>();
			node.transform.parent = path.transform;
			node.transform.position = new Vector3(i, 0, 0);
		}
		Gizmos.drawn.Clear();
		path.gameObject.SendMessage("OnDrawGizmos");
		Assert.Equal(new[] { "line (0, 0, 0) (1, 0, 0)", "sphere (1, 0, 0) 0.5", "line (1, 0, 0) (2, 0, 0)", "sphere (2, 0, 0) 0.5" }, Gizmos.drawn);
		// A single child node at the origin yields one sphere and no line.
		Path lone = new GameObject("Lone").AddComponent<Path>();
		new GameObject("Node").transform.parent = lone.transform;
		Gizmos.drawn.Clear();
		lone.gameObject.SendMessage("OnDrawGizmos");
		Assert.Equal(new[] { "sphere (0, 0, 0) 0.5" }, Gizmos.drawn);
	}
}
