// Stand-in for the Unity engine (UnityEngine): the application, saved preferences, devices and the
// plain components the scripts touch. No physics world, renderer or sound card: contacts come from
// the host, textures hold blank pixels, audio sources only know what they play and for how long.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public enum SystemLanguage { English }

	public static class Application
	{
		static string dataPath, cachePath;

		public static int targetFrameRate = -1;
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		/// <summary>Where PlayerPrefs keep their file; the host or a test may point it elsewhere.</summary>
		public static string persistentDataPath
		{
			get => dataPath ??= Path.Combine(Path.GetTempPath(), "unity-persistent");
			set { dataPath = value; PlayerPrefs.Reset(); }
		}

		public static string temporaryCachePath
		{
			get { cachePath ??= Path.Combine(Path.GetTempPath(), "unity-cache"); Directory.CreateDirectory(cachePath); return cachePath; }
			set => cachePath = value;
		}

		public static void LoadLevel(int index)
		{
			Debug.Log("[engine] LoadLevel " + index);
			Engine.RequestScene(index);
		}

		/// <summary>
		/// Only logs here; Unity opens the URL, and Quit below closes the application.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("[engine] OpenURL " + url);
		public static void Quit() => Debug.Log("[engine] Quit");

		internal static void Reset() => targetFrameRate = -1;
	}

	/// <summary>Keeps its values in a file in Application.persistentDataPath, written on Save.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (var line in File.ReadAllLines(FilePath))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
					}
				return values;
			}
		}

		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetString(string key, string value) => Values[key] = value;
		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
		public static void SetInt(string key, int value) => Values[key] = value.ToString();
		public static void DeleteKey(string key) => Values.Remove(key);

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
		}

		/// <summary>Forgets what is in memory, so the next read comes from the file, as after a restart.</summary>
		internal static void Reset() => values = null;
	}

	public static class SystemInfo
	{
		public static string deviceModel = "PC";
		public static string deviceUniqueIdentifier => Environment.MachineName.ToLowerInvariant();
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size; Unity gives the real screen's pixel size.
		/// </summary>
		public static int width = 360;
		public static int height = 640;
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class MultilineAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Method)] public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	public class RectTransform : Transform { }

	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>What OnCollisionEnter receives: the other collider.</summary>
	public class Collision
	{
		public Collision(Collider collider) { this.collider = collider; }

		public Collider collider { get; }
		public Transform transform => collider.transform;
		public GameObject gameObject => collider.gameObject;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	/// <summary>There is no physics world here: a ray finds nothing.</summary>
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			return false;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>The active camera tagged "MainCamera".</summary>
		public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");
	}

	/// <summary>Holds its bool parameters; there are no clips to play.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
	}

	public struct AnimatorStateInfo { }

	public abstract class StateMachineBehaviour
	{
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	/// <summary>Plays nothing, but knows its clip and that it is playing for the clip's length.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
		public float volume = 1f;
		[NonSerialized] float startedAt = float.NegativeInfinity;

		public void Play()
		{
			startedAt = Time.unscaledTime;
			Debug.Log(string.Format("[audio] {0} {1} pitch {2:0.0#} volume {3:0.0#}", name, clip?.name, pitch, volume));
		}

		/// <summary>
		/// Pitch does not change the time here; in Unity a higher pitch plays the clip faster and
		/// ends it sooner.
		/// </summary>
		public bool isPlaying => clip != null && Time.unscaledTime - startedAt < clip.length;
	}

	public class Sprite : Object { }

	public enum TextureFormat { RGB24 }

	/// <summary>Holds blank pixels; EncodeToPNG makes a real PNG of them.</summary>
	public class Texture2D : Object
	{
		readonly int width, height;

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Copies nothing, so the image stays black; Unity reads the screen's pixels into the
		/// texture.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				var row = new byte[1 + width * 3];
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var header = new byte[13];
			BigEndian(header, 0, width);
			BigEndian(header, 4, height);
			header[8] = 8; // bit depth
			header[9] = 2; // truecolour
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BigEndian(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			var b = new byte[12 + data.Length];
			BigEndian(b, 0, data.Length);
			for (int i = 0; i < 4; i++) b[4 + i] = (byte)type[i];
			Array.Copy(data, 0, b, 8, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= b[i];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			BigEndian(b, 8 + data.Length, (int)~crc);
			s.Write(b, 0, b.Length);
		}
	}

	public class Canvas : Behaviour
	{
		public int sortingOrder;
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}
}

namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field)] public class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}
