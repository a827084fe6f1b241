// Stand-in for the Unity engine (UnityEngine): input, screen, application, GUI, the built-in components
// and WWW. The GUI draws into a text screen that the host prints; WWW posts its form over HTTP for real.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow, RightShift, LeftShift, F1, F2, F3, F8,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
	}

	public static class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
		public static readonly Dictionary<string, (KeyCode negative, KeyCode positive)> axes = new Dictionary<string, (KeyCode, KeyCode)>
		{
			["Horizontal"] = (KeyCode.LeftArrow, KeyCode.RightArrow),
			["Vertical"] = (KeyCode.DownArrow, KeyCode.UpArrow),
		};

		public static bool GetKey(KeyCode key) => held.Contains(key);
		/// <summary>
		/// Only single letters and the arrow names resolve here, because any longer name gets Arrow
		/// appended. "space" throws in this stub, where Unity accepts it.
		/// </summary>
		public static bool GetKey(string name) => GetKey(name.Length == 1 ? Enum.Parse<KeyCode>(name, true) : Enum.Parse<KeyCode>(name + "Arrow", true));
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);

		public static float GetAxis(string axisName)
		{
			(KeyCode negative, KeyCode positive) = axes[axisName];
			// Gives -1, 0 or 1 at once from the held keys, where Unity's keyboard axes ramp
			// smoothly toward those values.
			return (GetKey(positive) ? 1 : 0) - (GetKey(negative) ? 1 : 0);
		}
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool fullScreen;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		public static void LoadLevel(int index) => Engine.LoadLevel(index);
		public static void LoadLevel(string name) => Engine.LoadLevel(Engine.scenes.FindIndex(s => s.name == name));
		public static void Quit() => Engine.quit = true;
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class RenderSettings
	{
		public static bool fog;
	}

	public class Texture : Object { }
	public class GUISkin : Object { }
	public class Rigidbody : Component { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public void SetTextureOffset(string propertyName, Vector2 offset) => mainTextureOffset = offset;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class AudioSource : Behaviour
	{
		public bool loop;
		/// <summary>
		/// Plays nothing in this stub.
		/// </summary>
		public void Play() { }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	// Every enabled collider is a sphere of its radius around its object.
	public class Collider : Component
	{
		public bool enabled = true;
		public float radius = 0.5f;
	}

	public class CharacterController : Collider
	{
		public bool isGrounded;

		// Moves, and stops on the ground plane y = 0.
		public void Move(Vector3 motion)
		{
			Vector3 position = transform.position + motion;
			isGrounded = position.y <= 0;
			if (isGrounded) position.y = 0;
			transform.position = position;
		}
	}

	public enum WrapMode { Default, Once, Loop, ClampForever }

	public class AnimationState
	{
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;
		public string playing;
		public AnimationState this[string name] => states[name];
		public void AddClip(string name) => states[name] = new AnimationState();
		/// <summary>
		/// Switches at once, where Unity blends over time. A name never added leaves the current
		/// clip playing.
		/// </summary>
		public void CrossFade(string animation) => playing = states.ContainsKey(animation) ? animation : playing;
	}

	// Labels and boxes draw their text, a button <text>, a field [text]; the host reads the screen.
	public static class GUI
	{
		public static GUISkin skin;
		public static Color color;
		public static readonly List<string> screen = new List<string>();

		static void Draw(string text)
		{
			if (text != string.Empty) screen.Add(text);
		}

		public static void Box(Rect position, string text, string style = null) => Draw(text);
		public static void Label(Rect position, string text, string style = null) => Draw(text);
		public static void DrawTexture(Rect position, Texture image) { }
		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }

		public static bool Button(Rect position, string text)
		{
			Draw("<" + text + ">");
			// Returns true in every OnGUI pass of a frame whose click matches the text, where
			// Unity reports a button only on its mouse event.
			return text == Engine.click;
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			text = Type(text, maxLength);
			Draw("[" + text + "]");
			return text;
		}

		public static string PasswordField(Rect position, string password, char maskChar, int maxLength)
		{
			password = Type(password, maxLength);
			Draw("[" + new string(maskChar, password.Length) + "]");
			return password;
		}

		static string Type(string text, int maxLength) =>
			Engine.typed.TryDequeue(out string typed) ? typed.Substring(0, Math.Min(typed.Length, maxLength)) : text;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
	}

	public class WWW
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		internal readonly Task task;
		public string error;

		public WWW(string url, WWWForm form) => task = Post(url, form);

		async Task Post(string url, WWWForm form)
		{
			try
			{
				using HttpResponseMessage response = await http.PostAsync(url, new FormUrlEncodedContent(form.fields));
				response.EnsureSuccessStatusCode();
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}
}
