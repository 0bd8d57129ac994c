// Does Unity's part for the menu scene: builds the objects that MenuAI's fields point at, runs Awake and Start,
// then reads standard input a line at a time: a handler's name is a button tap, a number is that many seconds passing.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

bool quit = false;
Application.quitting += () => {
	quit = true;
	Console.WriteLine("quit");
};
GameObject menuObject = new GameObject();
MenuAI menu = menuObject.AddComponent<MenuAI>();
menu.podMenuObject = new[] { new GameObject(), new GameObject(), new GameObject() };
menu.podFon = new GameObject();
menu.aboutCont = new GameObject();
GameObject muteObject = new GameObject();
menu.muteSprite = muteObject.AddComponent<tk2dSprite>();
menu.muteSprite.SetSprite("_0002_Butt-S-on");
menu.muteButtons = muteObject.AddComponent<tk2dButton>();
menuObject.SendMessage("Start");

string line;
while (!quit && (line = Console.ReadLine()) != null) {
	if (float.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
		Time.Pass(seconds);
	} else {
		menuObject.SendMessage(line.Trim());
	}
	Console.WriteLine("items x " + string.Join(" ", menu.podMenuObject.Select(item => item.transform.position.x))
		+ " | backdrop " + (menu.podFon.activeSelf ? "shown" : "hidden")
		+ " | about " + (menu.aboutCont.activeSelf ? "shown" : "hidden")
		+ " | volume " + AudioListener.volume + " | sound " + menu.muteSprite.spriteName
		+ " | level " + PlayerPrefs.GetInt("level") + " coins " + PlayerPrefs.GetInt("coins"));
}
