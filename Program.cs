using System;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for the scripts in src/. Loads "scene1" through SwitchToScene2, then
/// builds the cutscene and plays it a frame of 0.02 s at a time until Application.Quit is called.
/// </summary>
public static class Program {
	public static void Main() {
		SwitchToScene2 switcher = new GameObject("SwitchToScene2").AddComponent<SwitchToScene2>();
		switcher.SendMessage("Start");
		switcher.SendMessage("Switch");

		Timeline timeline = BuildCutscene();
		timeline.SendMessage("Start");
		for (int frame = 0; !Application.quitCalled; frame++) {
			Time.fixedTime = frame * 0.02f;
			Thread.Sleep(20);
			Input.keyDown = KeyCode.None;
			while (!Console.IsInputRedirected && Console.KeyAvailable)
				Input.keyDown = (KeyCode)Console.ReadKey(true).Key;
			timeline.SendMessage("Update");
		}
	}

	/// <summary>Builds the cutscene's objects, each named as Timeline's field, and a Timeline wired to them.</summary>
	public static Timeline BuildCutscene() {
		Timeline timeline = new GameObject("Timeline").AddComponent<Timeline>();
		timeline.odonke = Actor("odonke", 2);
		timeline.sarkany = Actor("sarkany", 5);
		timeline.Camera = Make<Camera>("Camera").gameObject;
		timeline.Camera2 = Make<Camera>("Camera2").gameObject;
		timeline.Camera3 = Make<Camera>("Camera3").gameObject;
		timeline.Camera4 = Make<Camera>("Camera4").gameObject;
		timeline.Camera5 = Make<Camera>("Camera5").gameObject;
		timeline.Message1 = Make<GUIText>("Message1");
		timeline.Message2 = Make<GUIText>("Message2");
		timeline.Black = Make<GUITexture>("Black");
		timeline.Message3 = Make<GUIText>("Message3");
		timeline.Message4 = Make<GUIText>("Message4");
		timeline.Message5 = Make<GUIText>("Message5");
		return timeline;
	}

	static GameObject Actor(string name, int sounds) {
		GameObject actor = Make<Animation>(name).gameObject;
		for (int i = 0; i < sounds; i++)
			actor.AddComponent<AudioSource>();
		return actor;
	}

	static T Make<T>(string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}
}
