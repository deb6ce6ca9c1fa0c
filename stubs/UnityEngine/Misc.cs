// Stand-in for the rest of the game engine's API that the game calls: cameras, renderers, sound,
// animation, saved preferences, resources, the application, logging, gizmos and the social platform.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>
		/// The ray starts at the camera's own position, while Unity starts it on the camera's near
		/// plane. The z of the point is ignored.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tanHalf = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			float aspect = (float)Screen.width / Screen.height;
			Vector3 direction = new Vector3((2f * position.x / Screen.width - 1f) * tanHalf * aspect, (2f * position.y / Screen.height - 1f) * tanHalf, 1f);
			return new Ray(transform.position, transform.rotation * direction);
		}
	}

	public class Material : Object
	{
	}

	public class Mesh : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		/// <summary>
		/// Nothing is heard: the clip's name is printed if the volume is above zero. isPlaying
		/// stays true until Stop, while in Unity it turns false once the clip ends.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
			if (AudioListener.volume > 0f)
			{
				Console.WriteLine("Sound: " + clip.name);
			}
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Animation : Behaviour
	{
		public string playing;

		/// <summary>
		/// Always returns true and plays nothing, while Unity returns false for an animation the
		/// component does not have.
		/// </summary>
		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}
	}

	// Kept in a file in the working directory, so the next start finds the save game.
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(path))
					{
						foreach (string line in File.ReadAllLines(path))
						{
							string[] parts = line.Split('=');
							values[parts[0]] = int.Parse(parts[1], CultureInfo.InvariantCulture);
						}
					}
				}
				return values;
			}
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		/// <summary>
		/// Values reach the file only here or through DeleteAll; Unity also writes them when the
		/// application quits.
		/// </summary>
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Values)
			{
				lines.Add(pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(path, lines);
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}
	}

	public static class Resources
	{
		public static Object Load(string name)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", name + ".txt");
			if (!File.Exists(file))
			{
				return null;
			}
			TextAsset asset = new TextAsset();
			asset.name = name;
			asset.text = File.ReadAllText(file);
			return asset;
		}
	}

	public enum RuntimePlatform
	{
		Android,
		IPhonePlayer
	}

	public enum SystemLanguage
	{
		Chinese,
		English,
		French,
		German,
		Italian,
		Japanese,
		Portuguese,
		Russian,
		Spanish,
		Unknown
	}

	public static class Application
	{
		/// <summary>
		/// Always Android, whatever machine runs the program.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo culture = CultureInfo.CurrentUICulture;
				while (!culture.IsNeutralCulture && culture.Parent != culture && !culture.Equals(CultureInfo.InvariantCulture))
				{
					culture = culture.Parent;
				}
				SystemLanguage language;
				return Enum.TryParse(culture.EnglishName, out language) ? language : SystemLanguage.Unknown;
			}
		}

		/// <summary>
		/// The address is printed, not opened.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f)
		{
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f)
		{
		}
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawLine(Vector3 from, Vector3 to)
		{
			Console.WriteLine("Gizmos line " + from + " -> " + to + " " + color);
		}

		public static void DrawRay(Vector3 from, Vector3 direction)
		{
			DrawLine(from, from + direction);
		}
	}

	// The engine's social platform: a local user that signs in, and leaderboards kept in memory.
	public static class Social
	{
		public static LocalUser localUser = new LocalUser();
		public static Dictionary<string, long> boards = new Dictionary<string, long>();

		internal static void Reset()
		{
			localUser = new LocalUser();
			boards.Clear();
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			long best;
			if (!boards.TryGetValue(board, out best) || score > best)
			{
				boards[board] = score;
			}
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			if (boards.Count == 0)
			{
				Console.WriteLine("Leaderboards: no score has been reported yet");
			}
			foreach (KeyValuePair<string, long> board in boards)
			{
				Console.WriteLine("Leaderboard " + board.Key + ": " + board.Value);
			}
		}
	}

	public class LocalUser
	{
		public bool authenticated;

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}
	}
}
