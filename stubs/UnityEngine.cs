/*
 * Stand-in for the Unity engine (UnityEngine), which can't be had here: the members that the
 * game's scripts call, plus a small frame loop (FrameLoop) and a settable pointer and touches for
 * the host that drives them. It renders nothing and plays no sound; sounds are logged instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine {

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }

		public static float Distance(Vector2 a, Vector2 b) {
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}

		// Equal when closer than 1e-5, as the engine compares
		public static bool operator ==(Vector2 a, Vector2 b) { return Distance(a, b) < 1e-5f; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector2 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode(); }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

		public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ")"; }
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		// Equal when closer than 1e-5, as the engine compares
		public static bool operator ==(Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
		}
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
	}

	public static class Mathf {
		public static float Round(float f) { return (float)Math.Round(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Clamp01(float value) { return Math.Clamp(value, 0f, 1f); }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		// max is excluded; min when max <= min
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	// Nothing is drawn here, so the rectangle is not kept
	public struct Rect {
		public Rect(float x, float y, float width, float height) { }
	}

	// Blank: no art is drawn here
	public class Texture2D {
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
	}

	// The renderer's stand-in: draws nothing, and keeps the colour set so it can be read
	public static class GUI {
		public static Color color = new Color(1, 1, 1, 1);
		public static int depth;

		public static void DrawTexture(Rect position, Texture2D image) { }
	}

	public class AudioClip {
		public string name;
		public float length;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public GameObject gameObject { get { return this; } }

		internal readonly List<Component> components = new List<Component>();
		internal bool unloaded;

		// Belongs to the current screen until the next LoadLevel
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			FrameLoop.objects.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		// Find and FindGameObjectsWithTag see active objects only
		public static GameObject Find(string name) {
			return FrameLoop.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return FrameLoop.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;

		// World position: the parent's position plus localPosition
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public class BoxCollider2D : Component {
		public Vector2 size = new Vector2(1, 1);
	}

	public class MonoBehaviour : Component {
		internal bool started;

		// Calls the method by name once the clock has passed the delay
		public void Invoke(string methodName, float time) {
			FrameLoop.invokes.Add((this, methodName, Time.time + time));
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			Debug.Log(gameObject.name + " plays " + clip.name);
		}

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip) { Debug.Log(gameObject.name + " plays " + clip.name); }
	}

	// Maps screen to world one to one
	public class Camera {
		public static Camera main { get; } = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public struct RaycastHit2D {
		public Transform transform;

		public static implicit operator bool(RaycastHit2D hit) { return hit.transform != null; }
	}

	public static class Physics2D {
		// The front-most (smallest z) active object whose BoxCollider2D holds the point
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
			GameObject hit = FrameLoop.objects.Where(o => o.activeSelf && Holds(o.GetComponent<BoxCollider2D>(), origin))
				.OrderBy(o => o.transform.position.z).FirstOrDefault();
			return new RaycastHit2D { transform = hit?.transform };
		}

		static bool Holds(BoxCollider2D collider, Vector2 point) {
			if (collider == null) {
				return false;
			}
			Vector3 centre = collider.transform.position;
			return Math.Abs(point.x - centre.x) <= collider.size.x / 2 && Math.Abs(point.y - centre.y) <= collider.size.y / 2;
		}
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		// Set by the host before a frame
		public static Vector3 mousePosition;
		public static bool mousePressed;
		public static Touch[] touches = new Touch[0];

		static bool wasPressed;
		static bool down;
		static bool up;

		public static int touchCount { get { return touches.Length; } }

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && mousePressed; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

		// Down and up hold only in the frame where the button changed
		internal static void NextFrame() {
			down = mousePressed && !wasPressed;
			up = !mousePressed && wasPressed;
			wasPressed = mousePressed;
		}
	}

	public static class Application {
		static string dataPath;

		// A folder that exists
		public static string persistentDataPath {
			get { return Directory.CreateDirectory(dataPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityStandIn")).FullName; }
			set { dataPath = value; }
		}

		// Read by the host, who builds the screen of that name
		public static string loadedLevelName { get; private set; }

		// Unloads every object of the current screen, with its Invokes and tweens
		public static void LoadLevel(string name) {
			foreach (GameObject o in FrameLoop.objects) {
				o.unloaded = true;
			}
			FrameLoop.objects.Clear();
			FrameLoop.levelWasLoaded = true;
			loadedLevelName = name;
		}
	}

	public static class JsonUtility {
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }

		// Malformed text throws ArgumentException, as the engine does
		public static T FromJson<T>(string json) {
			try {
				return JsonSerializer.Deserialize<T>(json, options);
			} catch (JsonException e) {
				throw new ArgumentException(e.Message, e);
			}
		}
	}

	// The host's frame loop: each call runs one frame and sends the engine's messages by name
	public static class FrameLoop {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static bool levelWasLoaded;

		public static void RunFrame(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.NextFrame();
			foreach (MonoBehaviour b in Behaviours()) {
				if (!b.started) {
					b.started = true;
					Send(b, "Start");
				}
			}
			if (levelWasLoaded) {
				levelWasLoaded = false;
				foreach (MonoBehaviour b in Behaviours()) {
					Send(b, "OnLevelWasLoaded");
				}
			}
			RaycastHit2D hit = Physics2D.Raycast(Input.mousePosition, Vector2.zero);
			if (Input.GetMouseButtonDown(0) && hit) {
				foreach (MonoBehaviour b in hit.transform.gameObject.components.OfType<MonoBehaviour>().ToArray()) {
					Send(b, "OnMouseDown");
				}
			}
			foreach (MonoBehaviour b in Behaviours()) {
				Send(b, "Update");
			}
			foreach (var call in invokes.ToArray()) {
				if (call.behaviour.gameObject.unloaded) {
					invokes.Remove(call);
				} else if (Time.time >= call.due && call.behaviour.gameObject.activeSelf) {
					invokes.Remove(call);
					Send(call.behaviour, call.method);
				}
			}
			DG.Tweening.DOTween.Step();
			foreach (MonoBehaviour b in Behaviours()) {
				Send(b, "OnGUI");
			}
		}

		// Behaviours of active objects of the current screen, checked again as each is reached
		static IEnumerable<MonoBehaviour> Behaviours() {
			foreach (GameObject o in objects.ToArray()) {
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray()) {
					if (o.activeSelf && !o.unloaded) {
						yield return b;
					}
				}
			}
		}

		// Private methods too, as the engine finds them
		static void Send(MonoBehaviour b, string message) {
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null) {
				method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}
}
