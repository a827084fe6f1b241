/*
 * Holds game-wide state in static fields that the other scripts read and write, and keeps its own
 * object alive across scene loads. It loads the player name and four victory digits from a text
 * file, writing a default file first if none exists. Awake resets the round clock and starts
 * looping audio. Update handles the quit, reset and window keys, and counts down trans frames
 * while holding control at 0. LateUpdate reloads scene 0 once scrGUI's countdown reaches zero in a
 * play mode.
 */
using System;
using System.IO;
using UnityEngine;

[Serializable]
public class GlobalStatic : MonoBehaviour
{
	public string fileName = "blumebear.txt";
	
	[NonSerialized] public static int green;
	[NonSerialized] public static string playname;
	[NonSerialized] public static int playmode;
	[NonSerialized] public static int camwas;
	[NonSerialized] public static int trans;
	[NonSerialized] public static int mouseClick;
	[NonSerialized] public static float blumeattack;
	[NonSerialized] public static float blumedefense;
	[NonSerialized] public static int playerlife;
	[NonSerialized] public static int playerlifemax;
	[NonSerialized] public static int playerammo;
	[NonSerialized] public static int playerammomax;
	[NonSerialized] public static int playerspeed;
	[NonSerialized] public static int playerscore;
	[NonSerialized] public static int playerzenny;
	[NonSerialized] public static int countDownSeconds;
	[NonSerialized] public static int guiTime;
	[NonSerialized] public static int displaySeconds;
	[NonSerialized] public static int displayMinutes;
	[NonSerialized] public static int roundedRestSeconds;
	
	[NonSerialized] public static int victory0 = 4;
	[NonSerialized] public static int victory1 = 1;
	[NonSerialized] public static int victory2 = 2;
	[NonSerialized] public static int victory3 = 3;
	
	[NonSerialized] public static int control = 1;
	[NonSerialized] public static int cam = 1;
	[NonSerialized] public static int blumecolor = 1;
	[NonSerialized] public static int restSeconds = 1;
	/// <summary>
	/// Holds a boxed float from Time.time, and scrGUI unboxes it with a (float) cast, so only a
	/// float may be stored here.
	/// </summary>
	[NonSerialized] public static object startTime;
	
	private int alphaFadeValue = 1;
	
	public virtual void WriteFile(string fileName)
	{
		StreamWriter streamWriter = new StreamWriter(fileName);
		// Each victory value follows a three-character filler, so one-digit values land at indices
		// 3, 7, 11 and 15, which are the positions ReadFile reads back.
		streamWriter.WriteLine("759" + victory0 + "456" + victory1 + "213" + victory2 + "983" + victory3 + "018");
		streamWriter.WriteLine("Enter Your Name");
		streamWriter.Flush();
		streamWriter.Close();
	}
	
	public virtual void ReadFile(string fileName)
	{
		if (!File.Exists(fileName))
		{
			WriteFile(fileName);
		}
		StreamReader streamReader = File.OpenText(fileName);
		string input = streamReader.ReadToEnd();
		streamReader.Close();
		string[] lines = input.Split('\n');
		playname = lines[1];
		string victories = lines[0];
		// Subtracting 48, the character code of '0', turns a digit into its value; for example '4'
		// becomes 4.
		victory0 = victories[3] - 48;
		victory1 = victories[7] - 48;
		victory2 = victories[11] - 48;
		victory3 = victories[15] - 48;
	}
	
	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(this);
		ResetClock();
		blumecolor = 1;
		ReadFile(fileName);
		GetComponent<AudioSource>().loop = true;
		GetComponent<AudioSource>().Play();
	}
	
	public virtual void ResetClock()
	{
		startTime = Time.time;
	}
	
	public virtual void ResetGame()
	{
		UnityEngine.Object.Destroy(gameObject);
		Application.LoadLevel(0);
	}
	
	public virtual void Update()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
		if (Input.GetKeyDown(KeyCode.F8))
		{
			ResetGame();
		}
		if (Input.GetKeyDown(KeyCode.F1))
		{
			Screen.fullScreen = !Screen.fullScreen;
		}
		if (Input.GetKeyDown(KeyCode.F2))
		{
			Screen.SetResolution(800, 600, false);
		}
		if (Input.GetKeyDown(KeyCode.F3))
		{
			Screen.SetResolution(1024, 768, false);
		}
		// With trans set to 10, control is 0 for nine frames and then 1 on the frame trans drops
		// from 1 to 0.
		if (trans > 0)
		{
			control = 0;
			if (trans == 1)
			{
				control = 1;
			}
			trans--;
			Debug.Log(trans);
		}
	}
	
	public virtual void LateUpdate()
	{
		// scrGUI.OnGUI writes restSeconds and runs after LateUpdate, so this check sees the
		// previous frame's value.
		if (Application.loadedLevel != 0 && restSeconds == 0 && playmode != 0)
		{
			ResetGame();
		}
	}
}
