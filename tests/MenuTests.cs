using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the engine's static state, run one at a time.
public class MenuTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets a fresh menu object.
	/// </summary>
	readonly GameObject menuObject = new GameObject();
	MenuAI menu;

	public MenuTests() {
		// The save dictionary is loaded once and then shared, so both the memory and the file are
		// cleared; otherwise a later load could bring old values back.
		PlayerPrefs.DeleteAll();
		File.Delete("PlayerPrefs.txt");
		GameManager.bMute = false;
		AudioListener.volume = 1;
	}

	// As the host runs the scene: Awake in AddComponent, the fields set, then Start.
	void Open() {
		// AddComponent runs Awake here, before any field below is set.
		menu = menuObject.AddComponent<MenuAI>();
		menu.podMenuObject = new[] { new GameObject(), new GameObject(), new GameObject() };
		menu.podFon = new GameObject();
		menu.aboutCont = new GameObject();
		menu.muteSprite = new GameObject().AddComponent<tk2dSprite>();
		menu.muteButtons = new GameObject().AddComponent<tk2dButton>();
		menuObject.SendMessage("Start");
	}

	float[] ItemsX() {
		return menu.podMenuObject.Select(item => item.transform.position.x).ToArray();
	}

	void AssertSeeded() {
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal(500, PlayerPrefs.GetInt("coins"));
		Assert.Equal(3, PlayerPrefs.GetInt("bonus4"));
		Assert.Equal(1, PlayerPrefs.GetInt("tut_9"));
		Assert.Equal("", PlayerPrefs.GetString("tut_10"));
		Assert.Equal(1, PlayerPrefs.GetInt("tut_37"));
		// The seeded date must be parseable and fall within the last minute.
		Assert.InRange(DateTime.Parse(PlayerPrefs.GetString("DateTimeWeeklychalange")), DateTime.Now.AddMinutes(-1), DateTime.Now);
		Assert.Equal("0", PlayerPrefs.GetString("lev_s_110"));
		// This proves the seed reached the file through Save, not just memory.
		Assert.Contains("coins=500", File.ReadAllLines("PlayerPrefs.txt"));
	}

	[Fact]
	public void FirstLaunchSeedsTheSaveAndALaterOneKeepsIt() {
		Open();
		AssertSeeded();

		PlayerPrefs.SetInt("coins", 20);
		// This second component gets Awake only, and it must keep the existing save rather than
		// reseed it.
		new GameObject().AddComponent<MenuAI>();
		Assert.Equal(20, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void StartResumesTimeAndHidesTheSettings() {
		// Pass multiplies by timeScale, so a leftover 0 would freeze every tween; Start is
		// expected to reset it.
		Time.timeScale = 0;
		Open();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new float[] { 44, 44, 44 }, ItemsX());
		Assert.False(menu.podFon.activeSelf);
		Assert.False(menu.aboutCont.activeSelf);
	}

	[Fact]
	public void SettingsSlideInAndOutAndIgnoreTapsWhileSliding() {
		Open();
		GameManager.bMute = true;
		menuObject.SendMessage("onSetting");
		Assert.Equal("_0001_Butt-S-off", menu.muteSprite.spriteName);
		Assert.True(menu.podFon.activeSelf);
		// After 0.9 s the first two items have moved from 44 to 0, and the third, still sliding,
		// has not moved yet.
		Time.Pass(0.9f);
		Assert.Equal(new float[] { 0, 0, 44 }, ItemsX());
		// This tap falls mid-slide and is ignored, so the backdrop stays shown.
		menuObject.SendMessage("onSetting");
		Assert.True(menu.podFon.activeSelf);
		Time.Pass(0.2f);
		Assert.Equal(new float[] { 0, 0, 0 }, ItemsX());

		menu.aboutCont.SetActive(true);
		menuObject.SendMessage("onSetting");
		Assert.False(menu.podFon.activeSelf);
		Assert.False(menu.aboutCont.activeSelf);
		// On closing, after 0.75 s the first two items are back at 44 while the third is still at
		// 0.
		Time.Pass(0.75f);
		Assert.Equal(new float[] { 44, 44, 0 }, ItemsX());
		menuObject.SendMessage("onSetting");
		Assert.False(menu.podFon.activeSelf);
		Time.Pass(0.1f);
		// At 0.85 s the slide is over, so this tap is accepted and opens the settings again.
		menuObject.SendMessage("onSetting");
		Assert.True(menu.podFon.activeSelf);
	}

	[Fact]
	public void SoundButtonMutesAndUnmutes() {
		Open();
		menuObject.SendMessage("onMute");
		Assert.True(GameManager.bMute);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("_0001_Butt-S-off", menu.muteSprite.spriteName);
		Assert.Equal("_0001_Butt-S-off", menu.muteButtons.buttonPressedSprite);

		menuObject.SendMessage("onMute");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("_0002_Butt-S-on", menu.muteSprite.spriteName);
		Assert.Equal(new[] { "_0002_Butt-S-on", "_0002_Butt-S-on" }, new[] { menu.muteButtons.buttonDownSprite, menu.muteButtons.buttonUpSprite });
	}

	[Fact]
	public void InfoTogglesTheAboutPanelAndSettingsResetIt() {
		Open();
		menuObject.SendMessage("onInfo");
		Assert.True(menu.aboutCont.activeSelf);
		menuObject.SendMessage("onInfo");
		Assert.False(menu.aboutCont.activeSelf);

		menuObject.SendMessage("onInfo");
		// Opening the settings hides the about panel, so the next onInfo opens it rather than
		// closing it.
		menuObject.SendMessage("onSetting");
		menuObject.SendMessage("onInfo");
		Assert.True(menu.aboutCont.activeSelf);
	}

	[Fact]
	public void RestartResetsTheSave() {
		Open();
		PlayerPrefs.SetInt("level", 9);
		PlayerPrefs.SetInt("tut_10", 1);
		PlayerPrefs.SetInt("coins", 1);
		PlayerPrefs.Save();
		menuObject.SendMessage("onRestartGame");
		AssertSeeded();
	}

	[Fact]
	public void LinksOpenTheirPages() {
		Open();
		StringWriter console = new StringWriter();
		TextWriter before = Console.Out;
		Console.SetOut(console);
		menuObject.SendMessage("onLorraria");
		menuObject.SendMessage("onTalrimex");
		// Restored before asserting, so a failure still reports to the real console.
		Console.SetOut(before);
		Assert.Equal("https://studio.example/\nhttps://social.example/studio\n", console.ToString());
	}

	[Fact]
	public void ExitAsksToQuit() {
		Open();
		bool quit = false;
		Application.quitting += () => quit = true;
		menuObject.SendMessage("onCloseGame");
		Assert.True(quit);
	}
}
