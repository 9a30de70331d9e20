/*
 * Loads the menu scenes, calls their button handlers directly and steps frames. Results are read
 * from which named objects are shown, Text labels, the active scene, PlayerPrefs keys and console
 * output captured by Printed. Tests keep a reference to the persistent GameManager and compare it
 * to null, since Unity's == reports a destroyed object as null. Bar steps frames during a scene
 * load and collects the loading slider's values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The menus around the driving.
public class MenuTests : GameTest {
	[Fact]
	public void MainMenuShowsMoneyThePromoOnceAndItsPanels() {
		PlayerPrefs.SetInt("money", 700);
		Load("MainMenuSCENE");
		MainMenuScene menu = Get<MainMenuScene>("Menu");
		Assert.Equal("Money: 700", Get<Text>("MoneyText").text);
		// Promo is shown on the first and third loads and hidden on the second.
		Assert.True(Shown("Promo"));
		menu.InfoButton();
		Assert.True(menu.infoPanel.activeSelf);
		menu.InfoButton();
		Assert.False(menu.infoPanel.activeSelf);
		// The store link is observed only through printed output.
		Assert.Contains("play.google.com", Printed(menu.schoolpark));
		Load("MainMenuSCENE");
		Assert.False(Shown("Promo"));
		Assert.Contains("quits", Printed(Get<MainMenuScene>("Menu").QuitButton));
		Load("MainMenuSCENE");
		Assert.True(Shown("Promo"));
	}

	[Fact]
	public void MainMenuButtonsLoadTheirScenes() {
		var buttons = new (Action<MainMenuScene> press, string scene)[] {
			(m => m.GarageButton(), "Garage"), (m => m.CareerButton(), "LevelSelect"),
			(m => m.FreeRide(), "FreeRide"), (m => m.FreeRideButton(), "Level1") };
		foreach (var button in buttons) {
			// Loading Level2 first creates the GameManager, and then the main menu is loaded
			// directly. Garage, LevelSelect and FreeRide keep that manager; only FreeRideButton,
			// which opens Level1, leaves it destroyed.
			Load("Level2");
			GameManager kept = GameManager.instance;
			Load("MainMenuSCENE");
			button.press(Get<MainMenuScene>("Menu"));
			Engine.Step();
			Assert.Equal(button.scene, Scene);
			Assert.Equal(button.scene == "Level1", kept == null);
		}
	}

	[Fact]
	public void GameManagerIsKeptOnceShowsTheSavedCarAndEscapesToTheMenu() {
		Load("Level1");
		GameManager first = GameManager.instance;
		// carSelected is unset, so only car 0 is shown.
		Assert.True(first.Cars[0].activeSelf && !first.Cars[1].activeSelf && !first.Cars[2].activeSelf);
		Load("Level2");
		Assert.True(GameManager.instance == first);
		// Holding Escape for two frames loads the main menu and destroys the kept manager.
		Input.heldKeys.Add(KeyCode.Escape);
		Engine.Step(2);
		Input.heldKeys.Clear();
		Assert.True(first == null);
		Assert.Equal("MainMenuSCENE", Scene);
		PlayerPrefs.SetInt("carSelected", 2);
		CarUserController.points = 5;
		// Loading Level3 resets points to 0 and shows the car saved in carSelected.
		Load("Level3");
		Assert.Equal(0, CarUserController.points);
		Assert.True(GameManager.instance.Cars[2].activeSelf && !GameManager.instance.Cars[0].activeSelf);
		// Once the manager component is destroyed, the next level load provides a new instance.
		UnityEngine.Object.Destroy(GameManager.instance);
		Load("Level4");
		Assert.True(GameManager.instance != null);
	}

	[Fact]
	public void GarageBrowsesBuysAndUsesCars() {
		PlayerPrefs.SetInt("money", 16000);
		Load("Level1");
		GameManager manager = GameManager.instance;
		Load("Garage");
		GarageManager garage = Get<GarageManager>("Garage");
		Assert.Equal("Money: 16000", Get<Text>("MoneyText").text);
		// left shows car 0, already owned, so Use is shown rather than Buy; car 1 shows Buy.
		garage.left();
		Assert.True(Shown("GarageCar0") && Shown("Table0") && Shown("Use") && !Shown("Buy"));
		garage.right();
		Assert.True(Shown("GarageCar1") && Shown("Table1") && !Shown("GarageCar0") && !Shown("Table0") && Shown("Buy"));
		// Buying car 1 takes 15000 of the 16000, leaving 1000, and raises carsBought to 2.
		Assert.Contains("success", Printed(garage.BuyButton));
		Assert.Equal(1000, PlayerPrefs.GetInt("money"));
		Assert.Equal(2, PlayerPrefs.GetInt("carsBought"));
		Assert.True(Shown("Use") && !Shown("Buy"));
		// Two presses of right leave car 2 shown; with 1000 left it cannot be bought.
		garage.right();
		garage.right();
		Assert.True(Shown("GarageCar2") && !Shown("GarageCar1") && Shown("Buy"));
		garage.BuyButton();
		// The no-money panel is still shown 18 frames later and gone after 21, with the money
		// unchanged.
		Assert.True(Shown("NoMoneyPanel"));
		Engine.Step(18);
		Assert.True(Shown("NoMoneyPanel"));
		Engine.Step(3);
		Assert.False(Shown("NoMoneyPanel"));
		Assert.Equal(1000, PlayerPrefs.GetInt("money"));
		garage.left();
		// Use on car 1 saves carSelected as 1, opens the main menu and destroys the manager kept
		// from Level1.
		Assert.Contains("bleep", Printed(garage.UseButton));
		Engine.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("carSelected"));
		Assert.Equal("MainMenuSCENE", Scene);
		Assert.True(manager == null);
	}

	[Fact]
	public void ShareGrantsACarAndHidesItsButton() {
		Load("Garage");
		// Sharing hides the Share button after a frame and makes car 1 usable without buying it.
		Assert.Contains("opens", Printed(Get<GarageManager>("Garage").ShareButton));
		Engine.Step();
		Assert.False(Shown("Share"));
		Get<GarageManager>("Garage").right();
		Assert.True(Shown("GarageCar1") && Shown("Use"));
	}

	[Fact]
	public void MapsUnlockTheirLevelsBoundedByTheirButtons() {
		PlayerPrefs.SetInt("map3", 7);
		Load("LevelSelect");
		LevelSelector selector = Get<LevelSelector>("LevelSelect");
		// Index 0 shows Map1 and hides the map buttons. With map1 unset, two of its six levels are
		// open, and map1Increase sets the key to 3.
		selector.mapSeletor(0);
		Engine.Step();
		Assert.True(Shown("Map1") && !Shown("Map2") && !Shown("MapButton1") && !Shown("MapButton3"));
		Assert.Equal(new[] { true, true, false, false, false, false }, Array.ConvertAll(Get<MapLevels>("Map1").Levelss, b => b.interactable));
		Get<MapLevels>("Map1").map1Increase();
		Assert.Equal(3, PlayerPrefs.GetInt("map1"));
		// map3 is 7, but Map3 has only three buttons, so exactly those three are open.
		selector.mapSeletor(2);
		Engine.Step();
		Assert.True(Shown("Map3") && !Shown("Map1"));
		Assert.Equal(new[] { true, true, true }, Array.ConvertAll(Get<MapLevels>("Map3").Levelss, b => b.interactable));
	}

	// The bar follows the load, is full at 0.9, and the scene opens, by name and by build index alike.
	[Fact]
	public void LoadingBarFillsAtNinetyAndOpensTheScene() {
		// Select takes a scene name and LoadScreen takes a build index; the name Level8 and index
		// 10 open the same scene. The bar reads 0.3, 0.6 and 1 on the frames before the switch.
		var loads = new Action<LevelSelector>[] { s => s.Select("Level8"), s => s.GetComponent<LoadingScreen>().LoadScreen(10) };
		foreach (Action<LevelSelector> load in loads) {
			Load("LevelSelect");
			LevelSelector selector = Get<LevelSelector>("LevelSelect");
			load(selector);
			Assert.True(Shown("LoadingPanel"));
			Assert.Equal(new[] { 0.3f, 0.6f, 1f }, Bar(selector.slider));
			Assert.Equal("Level8", Scene);
		}
	}

	[Fact]
	public void BackAndEscapeHeldStartOneLoadToTheMenu() {
		Load("LevelSelect");
		Get<LevelSelector>("LevelSelect").BackBT();
		// BackBT also loads through the bar, which ends at 1 before the main menu opens.
		Assert.Equal(1f, Bar(Get<LevelSelector>("LevelSelect").slider)[^1]);
		Assert.Equal("MainMenuSCENE", Scene);
		Load("LevelSelect");
		// Escape held from the first frame starts a single load: the bar rises 0, 0.3, 0.6, 1
		// without restarting.
		Input.heldKeys.Add(KeyCode.Escape);
		Assert.Equal(new[] { 0f, 0.3f, 0.6f, 1f }, Bar(Get<LevelSelector>("LevelSelect").slider));
		Assert.Equal("MainMenuSCENE", Scene);
	}

	// Runs frames until the scene changes, giving the bar's value before each.
	static List<float> Bar(Slider slider) {
		string scene = Scene;
		List<float> values = new List<float>();
		// Runs at most ten frames, so a load that never finishes still ends the loop; the frame on
		// which the scene changes adds no value.
		for (int i = 0; i < 10 && Scene == scene; i++) {
			Engine.Step();
			if (Scene == scene) values.Add(slider.value);
		}
		return values;
	}

	[Fact]
	public void LevelRecordsItselfAndShowsTheTutorialOnLevel1Only() {
		Load("Level1");
		Assert.Equal("Level1", GameManager.currentLevel);
		Assert.True(Shown("TutorialPanel"));
		// Xbutton hides the tutorial panel. On Level2 the panel starts hidden, and the panel's own
		// xBut hides it again.
		Get<Tutorial>("Tutorial").Xbutton();
		Assert.False(Shown("TutorialPanel"));
		Load("Level2");
		Assert.Equal("Level2", GameManager.currentLevel);
		Assert.False(Shown("TutorialPanel"));
		GameObject panel = Get<Tutorial>("Tutorial").tutorialGob;
		panel.SetActive(true);
		panel.GetComponent<xButton>().xBut();
		Assert.False(panel.activeSelf);
	}

	[Fact]
	public void RetryScreenShowsTheRunAndOpensTheNextLevel() {
		GameManager.currentLevel = "Level9";
		CarUserController.won = true;
		CarUserController.moneyInCurrentGame = 1500;
		// A win prints no ad, shows the won panel and makes Next interactable; Next opens the
		// level after currentLevel, Level9 to Level10.
		Assert.DoesNotContain("[ad]", Printed(() => Load("RetryScene")));
		Assert.Equal("Money: 1500", Get<Text>("MoneyText").text);
		Assert.True(Shown("WonPanel") && !Shown("RetryPanel") && Get<Button>("NextButton").interactable);
		Get<RetrySceneManager>("Retry").NextButton();
		Engine.Step();
		Assert.Equal("Level10", Scene);
		GameManager.currentLevel = "Level12";
		CarUserController.won = false;
		// A loss prints an ad and disables Next, and loading the retry screen again prints none.
		// Calling NextButton directly still opens Level13, because a Button's interactable flag
		// only affects clicks.
		Assert.Contains("[ad]", Printed(() => Load("RetryScene")));
		Assert.True(!Shown("WonPanel") && Shown("RetryPanel") && !Get<Button>("NextButton").interactable);
		Assert.DoesNotContain("[ad]", Printed(() => Load("RetryScene")));
		Get<RetrySceneManager>("Retry").NextButton();
		Engine.Step();
		Assert.Equal("Level13", Scene);
		GameManager.currentLevel = "Level12";
		Load("RetryScene");
		// Retry reloads currentLevel, and MainMenuButton opens the main menu.
		Get<RetrySceneManager>("Retry").Retry();
		Engine.Step();
		Assert.Equal("Level12", Scene);
		Load("RetryScene");
		Get<RetrySceneManager>("Retry").MainMenuButton();
		Engine.Step();
		Assert.Equal("MainMenuSCENE", Scene);
	}
}
