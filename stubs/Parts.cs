// Stand-in for the UnityEngine parts that the scripts call: time, screen, input, PlayerPrefs (kept in
// a file), level loading, placeholder resources, logging, and the components (renderer, camera,
// audio, animation, colliders, rigidbody, particles, gizmos), each doing its plain work.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using StandIn;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public sealed class RPC : Attribute { }

	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	public sealed class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float time { get { return Engine.time; } }
		public static float deltaTime { get { return Engine.Step; } }
		public static int frameCount { get { return Engine.frameCount; } }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>Axes and buttons held by the host for a stretch of game time; no touches, no tilt.</summary>
	public static class Input
	{
		sealed class Hold { public float value, until; public int firstFrame; }
		static readonly Dictionary<string, Hold> held = new Dictionary<string, Hold>();

		public static bool multiTouchEnabled { get { return false; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		public static Vector3 acceleration { get { return Vector3.zero; } }

		/// <summary>Host side: holds an axis or button at value for that many seconds from the next frame.</summary>
		public static void Press(string name, float value, float seconds)
		{
			held[name] = new Hold { value = value, until = Engine.time + seconds, firstFrame = Engine.frameCount };
		}

		internal static void Clear() { held.Clear(); }

		static Hold Get(string name)
		{
			Hold h;
			return held.TryGetValue(name, out h) && Engine.time < h.until - 1e-4f ? h : null;
		}

		/// <summary>
		/// Returns the held value at once with no smoothing, and 0 for an unknown name, whereas
		/// Unity eases keyboard axes toward their target and throws for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string name) { Hold h = Get(name); return h == null ? 0 : h.value; }
		/// <summary>
		/// A name that was never pressed gives false here, whereas Unity throws for a button
		/// missing from its input settings.
		/// </summary>
		public static bool GetButtonDown(string name) { Hold h = Get(name); return h != null && h.value != 0 && h.firstFrame == Engine.frameCount; }
	}

	/// <summary>Kept in PlayerPrefs.txt under Application.persistentDataPath, written on every change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;

		/// <summary>A new run reads the file again.</summary>
		internal static void Forget() { values = null; }

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null && loadedFrom == FilePath) return values;
				values = new Dictionary<string, object>();
				loadedFrom = FilePath;
				if (!File.Exists(FilePath)) return values;
				foreach (string line in File.ReadAllLines(FilePath))
				{
					string[] p = line.Split('\t');
					if (p.Length != 3) continue;
					string key = Unescape(p[0]), text = Unescape(p[2]);
					values[key] = p[1] == "i" ? int.Parse(text, CultureInfo.InvariantCulture) : p[1] == "f" ? float.Parse(text, CultureInfo.InvariantCulture) : (object)text;
				}
				return values;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length) { i++; b.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]); }
				else b.Append(s[i]);
			}
			return b.ToString();
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			Save();
		}

		public static void Save()
		{
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in Values)
			{
				string kind = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string text = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				b.Append(Escape(kv.Key)).Append('\t').Append(kind).Append('\t').Append(Escape(text ?? string.Empty)).Append('\n');
			}
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, b.ToString());
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? string.Empty); }

		public static int GetInt(string key) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static string GetString(string key) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : string.Empty; }
	}

	public static class Application
	{
		/// <summary>The host sets the folder from its settings before the first scene.</summary>
		public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "standin");

		/// <summary>The host loads the scene at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.PendingLevel = name; }
	}

	/// <summary>The art is missing: every load gives a blank placeholder texture named after its path.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Texture2D> loaded = new Dictionary<string, Texture2D>();

		public static Object Load(string path) { return Load(path, typeof(Texture2D)); }

		/// <summary>
		/// The type is ignored and a path never fails: a Texture2D comes back whatever type is
		/// asked for, where Unity returns null when no asset of that type is at the path.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			Texture2D texture;
			if (!loaded.TryGetValue(path, out texture)) loaded[path] = texture = new Texture2D(1, 1) { name = path };
			return texture;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Write(Convert.ToString(message, CultureInfo.InvariantCulture)); }
		public static void LogError(object message) { Engine.Write("Error: " + message); }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
			for (int i = 0; i < pixels.Length; i++) pixels[i] = Color.white;
		}

		/// <summary>
		/// Unity's new Texture2D(width, height) builds a mip chain by default, so larger textures
		/// report more than one level there. Here there is always one, and GetPixels and SetPixels
		/// ignore miplevel.
		/// </summary>
		public int mipmapCount { get { return 1; } }
		public Color[] GetPixels(int miplevel) { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors, int miplevel) { pixels = (Color[])colors.Clone(); }
		public void Apply(bool updateMipmaps) { }

		internal override Object Clone()
		{
			Texture2D copy = (Texture2D)base.Clone();
			copy.pixels = (Color[])pixels.Clone();
			return copy;
		}
	}

	public class Font : Object { }

	public class GUIText : Behaviour { public string text; }

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			Shader shader;
			if (!shaders.TryGetValue(name, out shader)) shaders[name] = shader = new Shader { name = name };
			return shader;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] list = { new Material() };

		/// <summary>
		/// Hands back the stored material itself, whereas Unity's material getter gives this
		/// renderer its own copy on first use. Here a change reaches any renderer holding the same
		/// material.
		/// </summary>
		public Material material { get { return list[0]; } set { list[0] = value; } }
		public Material[] materials { get { return list; } set { list = value; } }

		internal override void CopyFrom(Component original, Dictionary<Object, Object> map)
		{
			list = new Material[list.Length];
			Material[] from = ((Renderer)original).list;
			for (int i = 0; i < list.Length; i++) list[i] = (Material)from[i].Clone();
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in Object.FindObjectsOfType(typeof(Camera))) if (c.enabled && c.tag == "MainCamera") return c;
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }
	}

	/// <summary>Plays for the clip's length, or until stopped when it loops; counts its plays.</summary>
	public class AudioSource : Behaviour
	{
		public bool loop;
		public float clipLength = 1;
		public int plays;
		bool playing;
		float startedAt;

		public bool isPlaying { get { return playing && (loop || Engine.time < startedAt + clipLength); } }

		public void Play()
		{
			playing = true;
			startedAt = Engine.time;
			plays++;
		}

		public void Stop() { playing = false; }
	}

	public class AnimationState
	{
		public string name;
		public float length = 1;
		public float speed = 1;
		public float time;
		public WrapMode wrapMode;
		public bool enabled;
		internal float fadeLeft = -1;

		internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }

		public float normalizedTime { get { return time / length; } set { time = value * length; } }
	}

	/// <summary>Named states with a length; a playing state's time advances by its speed each frame.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		public WrapMode wrapMode;

		/// <summary>Host side: the clips that a model carries.</summary>
		public AnimationState AddClip(string name, float length, WrapMode mode)
		{
			AnimationState s = new AnimationState { name = name, length = length, wrapMode = mode };
			states.Add(s);
			return s;
		}

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in states) if (s.name == name) return s;
				return null;
			}
		}

		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

		public bool Play(string name)
		{
			foreach (AnimationState s in states) if (s.name != name) Stop(s);
			return Start(name);
		}

		public void CrossFade(string name) { CrossFade(name, 0.3f); }

		/// <summary>Starts the state; the others go on playing for fadeLength, then stop.</summary>
		public void CrossFade(string name, float fadeLength)
		{
			foreach (AnimationState s in states)
				if (s.name != name && s.enabled && s.fadeLeft < 0) s.fadeLeft = fadeLength;
			Start(name);
		}

		bool Start(string name)
		{
			AnimationState target = this[name];
			if (target == null) return false;
			target.enabled = true;
			target.fadeLeft = -1;
			return true;
		}

		static void Stop(AnimationState s)
		{
			s.enabled = false;
			s.time = 0;
			s.fadeLeft = -1;
		}

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState s in states)
			{
				if (!s.enabled) continue;
				s.time += deltaTime * s.speed;
				WrapMode mode = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
				if ((mode == WrapMode.Default || mode == WrapMode.Once) && s.time >= s.length) Stop(s);
				if (s.fadeLeft >= 0 && (s.fadeLeft -= deltaTime) <= 0) Stop(s);
			}
		}

		internal override void CopyFrom(Component original, Dictionary<Object, Object> map)
		{
			states = new List<AnimationState>();
			foreach (AnimationState s in ((Animation)original).states) states.Add(s.Copy());
		}
	}

	public struct Bounds
	{
		public Vector3 min, max;
		public Vector3 center { get { return (min + max) / 2; } }
		public bool Intersects(Bounds o) { return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public virtual Bounds bounds { get { Vector3 p = transform.position; return new Bounds { min = p, max = p }; } }
	}

	/// <summary>A box around center; its world bounds enclose the box as the transform turns and scales it.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Bounds b = new Bounds { min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = new Vector3(float.MinValue, float.MinValue, float.MinValue) };
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = center + new Vector3((i & 1) == 0 ? -size.x / 2 : size.x / 2, (i & 2) == 0 ? -size.y / 2 : size.y / 2, (i & 4) == 0 ? -size.z / 2 : size.z / 2);
					Vector3 p = transform.TransformPoint(corner);
					b.min = Vector3.Min(b.min, p);
					b.max = Vector3.Max(b.max, p);
				}
				return b;
			}
		}
	}

	public class Collision
	{
		public readonly Collider collider;
		public Collision(Collider other) { collider = other; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	/// <summary>
	/// Holds only a flag: no gravity, forces or motion are simulated, unlike a Unity rigidbody,
	/// which the physics engine moves each step.
	/// </summary>
	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	/// <summary>Records what the editor would draw.</summary>
	public static class Gizmos
	{
		public static readonly List<KeyValuePair<Vector3, float>> spheres = new List<KeyValuePair<Vector3, float>>();
		public static void DrawSphere(Vector3 center, float radius) { spheres.Add(new KeyValuePair<Vector3, float>(center, radius)); }
	}
}
