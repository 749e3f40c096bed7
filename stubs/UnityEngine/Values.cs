// Stand-in for the Unity engine's values, static helpers and built-in components: plain data with
// no rendering, sound output or physics. A sound played is written to the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	/// <summary>Place, rotation and scale of an object, under its parent.</summary>
	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation;
		public Transform parent;
	}

	/// <summary>A point or a direction.</summary>
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 one => new Vector3(1f, 1f, 1f);
		public static Vector3 right => new Vector3(1f, 0f, 0f);
		public static Vector3 left => new Vector3(-1f, 0f, 0f);
		/// <summary>The same direction at length one.</summary>
		public Vector3 normalized => this * (1f / MathF.Sqrt(x * x + y * y + z * z));
		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	/// <summary>A rotation, kept here as its Euler angles.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	/// <summary>A colour, 0 to 1 a channel.</summary>
	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	/// <summary>A colour, 0 to 255 a channel.</summary>
	public struct Color32 {
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	/// <summary>Random numbers.</summary>
	public static class Random {
		static System.Random rnd = new System.Random();
		/// <summary>A float from fMin to fMax.</summary>
		public static float Range(float fMin, float fMax) => fMin + (float)rnd.NextDouble() * (fMax - fMin);
		/// <summary>An int from iMin up to iMax, iMax left out.</summary>
		public static int Range(int iMin, int iMax) => iMin < iMax ? rnd.Next(iMin, iMax) : iMin;
	}

	/// <summary>Maths helpers.</summary>
	public static class Mathf {
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}

	/// <summary>The frame clock, set by Engine.</summary>
	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	/// <summary>A coroutine's wait.</summary>
	public class WaitForSeconds {
		internal float fSeconds;
		public WaitForSeconds(float fSeconds) => this.fSeconds = fSeconds;
	}

	public class HideInInspector : Attribute { }
	public class SerializeField : Attribute { }

	/// <summary>Files under the build's Resources folder; every one the scripts load is a sound.</summary>
	public static class Resources {
		/// <summary>The clip at strPath (no extension), null when no file is there.</summary>
		public static Object Load(string strPath) {
			string strDir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(strPath));
			string strName = Path.GetFileName(strPath);
			return Directory.Exists(strDir) && Directory.GetFiles(strDir, strName + ".*").Length > 0 ? new AudioClip { name = strName } : null;
		}
		public static void UnloadUnusedAssets() { }
	}

	/// <summary>Saved keys, one "key=value" a line in PlayerPrefs.txt in the working folder.</summary>
	public static class PlayerPrefs {
		const string strFile = "PlayerPrefs.txt";

		static Dictionary<string, string> read() {
			var dic = new Dictionary<string, string>();
			foreach (string strLine in File.Exists(strFile) ? File.ReadAllLines(strFile) : new string[0]) {
				int i = strLine.IndexOf('=');
				if (i > 0) {
					dic[strLine.Substring(0, i)] = strLine.Substring(i + 1);
				}
			}
			return dic;
		}

		public static string GetString(string strKey, string strDefault) => read().TryGetValue(strKey, out string str) ? str : strDefault;
		public static int GetInt(string strKey, int iDefault) => int.TryParse(GetString(strKey, null), out int i) ? i : iDefault;
		public static void SetInt(string strKey, int iValue) {
			var dic = read();
			dic[strKey] = iValue.ToString();
			File.WriteAllLines(strFile, dic.Select(kv => kv.Key + "=" + kv.Value));
		}
		/// <summary>Forgets every key.</summary>
		public static void DeleteAll() => File.Delete(strFile);
	}

	/// <summary>A sound.</summary>
	public class AudioClip : Object { }

	/// <summary>Plays sounds; here it writes the clip's name to the console.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void PlayOneShot(AudioClip ac) => Console.WriteLine("sound: " + (ac?.name ?? "(none)"));
	}

	/// <summary>A tap and hit area.</summary>
	public class BoxCollider : Behaviour { }

	public enum ForceMode { Force, Impulse }

	/// <summary>A body's velocity; no physics moves it here.</summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		/// <summary>An impulse adds to the velocity, a force adds over this frame (mass one).</summary>
		public void AddForce(Vector3 v3Force, ForceMode fm) => velocity = velocity + v3Force * (fm == ForceMode.Impulse ? 1f : Time.deltaTime);
	}

	/// <summary>What a body hit.</summary>
	public class Collision {
		public GameObject gameObject { get; }
		public Collision(GameObject go) => gameObject = go;
	}

	/// <summary>A particle effect: alive until startLifetime seconds after Stop.</summary>
	public class ParticleSystem : Component {
		public bool loop = true;
		public float startLifetime = 1f;
		float fStopTime = -1f;
		public void Stop() => fStopTime = fStopTime < 0f ? Time.time : fStopTime;
		public bool IsAlive() => fStopTime < 0f || Time.time < fStopTime + startLifetime;
	}
}
