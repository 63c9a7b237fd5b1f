/*
 * The host's part: builds the objects that a screen needs, as the scripts look them up, and drives
 * them through the engine stand-in's frame loop with the pointer.
 */
using System;
using UnityEngine;

public static class Host {
	public const float Step = 0.02f;

	public static void Run(float seconds) {
		for (int i = 0; i < Math.Round(seconds / Step); i++) {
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

	// Button down at from, through five frames to to, then up
	public static void Drag(Vector3 from, Vector3 to) {
		Input.mousePosition = from;
		Input.mousePressed = true;
		FrameLoop.RunFrame(Step);
		for (int i = 1; i <= 5; i++) {
			Input.mousePosition = from + (to - from) * (i / 5f);
			FrameLoop.RunFrame(Step);
		}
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

	// Nine 2 x 2 pieces of a 3 x 3 picture, their final points on the board around the origin;
	// runs the first frame, in which the pieces start, then hides the win modal
	public static Piece[] PuzzleScene() {
		Fade();
		GameObject winModal = new GameObject("AlphaWhite");
		Button("Button_Exit_Level", 0, 4.5f);
		Piece[] pieces = new Piece[9];
		for (int i = 0; i < 9; i++) {
			GameObject piece = new GameObject("Piece" + i) { tag = "Piece" };
			piece.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
			piece.AddComponent<AudioSource>();
			pieces[i] = piece.AddComponent<Piece>();
			pieces[i].finalPositionSound = Clip("final", 0.5f);
			pieces[i].joinSound = Clip("join", 0.3f);
			pieces[i].mixSound = Clip("mix", 0.5f);
			pieces[i].finalPoint = new GameObject("FinalPoint" + i).transform;
			pieces[i].finalPoint.position = new Vector3(i % 3 * 2 - 2, 2 - i / 3 * 2, 0);
			piece.transform.position = pieces[i].finalPoint.position;
		}
		for (int i = 0; i < 9; i++) {
			if (i % 3 < 2) {
				Link(pieces[i], pieces[i + 1], new Vector3(1, 0, 0));
			}
			if (i < 6) {
				Link(pieces[i], pieces[i + 3], new Vector3(0, -1, 0));
			}
		}
		FrameLoop.RunFrame(Step);
		winModal.SetActive(false);
		return pieces;
	}

	// Where two neighbours meet: the active point on the first, the passive one on the second,
	// both listed at one index of each piece
	static void Link(Piece first, Piece second, Vector3 offset) {
		Transform active = LinkPoint(first, offset);
		Transform passive = LinkPoint(second, offset * -1);
		foreach (Piece piece in new[] { first, second }) {
			int i = Array.IndexOf(piece.linkActivePoints, null);
			piece.linkActivePoints[i] = active;
			piece.linkPassivePoints[i] = passive;
		}
	}

	static Transform LinkPoint(Piece piece, Vector3 localPosition) {
		Transform point = new GameObject(piece.gameObject.name + " link").transform;
		point.parent = piece.transform;
		point.localPosition = localPosition;
		return point;
	}
}
