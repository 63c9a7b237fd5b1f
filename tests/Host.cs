/*
 * The host's part: builds the objects that a screen needs, as the scripts look them up, and drives
 * them through the engine stand-in's frame loop with the pointer.
 */
using UnityEngine;

public static class Host {
	public const float Step = 0.02f;

	public static void Run(float seconds) {
		for (int i = 0; i < System.Math.Round(seconds / Step); i++) {
			FrameLoop.RunFrame(Step);
		}
	}

	// Button down over the object for one frame, then up
	public static void Click(GameObject target) {
		Input.mousePosition = target.transform.position;
		Input.mousePressed = true;
		FrameLoop.RunFrame(Step);
		Input.mousePressed = false;
		FrameLoop.RunFrame(Step);
	}

	// A blank clip of the given length
	public static AudioClip Clip(string name, float seconds) {
		return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
	}

	public static GameObject Fade() {
		GameObject fade = new GameObject("Fade");
		fade.AddComponent<PlayGameTransition>().fadeOutTexture = new Texture2D();
		return fade;
	}

	public static GameObject Button(string name, float x, float y) {
		GameObject button = new GameObject(name);
		button.transform.position = new Vector3(x, y, 0);
		button.AddComponent<BoxCollider2D>();
		button.AddComponent<AudioSource>();
		button.AddComponent<Button>().shootSound = Clip("click", 0.3f);
		return button;
	}

	public static void MainScene() {
		new GameObject("GameData").AddComponent<GameData>();
		Fade();
		Music();
		Button("Button_Levels", 0, 0);
	}

	public static GameObject Music() {
		GameObject music = new GameObject("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<BackgroundMusic>()._AudioClip = Clip("menu music", 60);
		return music;
	}

	public static void SelectLevelScene() {
		Fade();
		Button("Button_Level_1", -3, 2);
	}
}
