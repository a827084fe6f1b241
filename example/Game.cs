// The start: does the Unity player's part. It registers the three scenes in build order, loads scene 0
// and plays the commands read from standard input, one a line, until input ends or the game quits.
using System;
using System.Linq;
using UnityEngine;

public static class Game
{
	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			try { Command(line); }
			catch (Exception e) when (e is FormatException || e is ArgumentException) { Console.WriteLine("unknown command: " + line); }
		}
	}

	public static void Start()
	{
		if (Engine.scenes.Count == 0)
		{
			Engine.scenes.Add(("scnTitle", Scenes.Title));
			Engine.scenes.Add(("scnDebug1", Scenes.CutScene));
			Engine.scenes.Add(("scnDemo07", Scenes.Level));
			Input.axes["RotateTurn"] = (KeyCode.LeftArrow, KeyCode.RightArrow);
		}
		Engine.Start();
	}

	// N [KEY ...] | click TEXT | type TEXT | mouse NAME | show
	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = string.Join(" ", words.Skip(1));
		switch (words.FirstOrDefault())
		{
			case null: break;
			case "click": Engine.click = rest; Engine.Frame(); break;
			case "type": Engine.typed.Enqueue(rest); break;
			case "mouse": Engine.Send(GameObject.Find(rest) ?? throw new ArgumentException(rest), "OnMouseDown"); break;
			case "show": Show(); break;
			default:
				KeyCode[] keys = words.Skip(1).Select(Enum.Parse<KeyCode>).ToArray();
				for (int n = int.Parse(words[0]); n > 0 && !Engine.quit; n--) Engine.Frame(keys);
				break;
		}
	}

	static void Show()
	{
		Console.WriteLine($"scene {Engine.SceneName} {Screen.width}x{Screen.height}{(Screen.fullScreen ? " fullscreen" : "")}{(RenderSettings.fog ? " fog" : "")}");
		foreach (string text in GUI.screen) Console.WriteLine("| " + text.Replace("\n", "\n| "));
		foreach (GameObject o in Engine.objects.Where(o => o.active))
		{
			Material m = o.renderer?.material;
			Console.WriteLine($"{o.name} {o.transform.position} {o.transform.eulerAngles}"
				+ (o.GetComponent<Camera>() is Camera c ? $" fov {c.fieldOfView:F1}" : "")
				+ (o.GetComponent<Animation>() is Animation a ? " playing " + a.playing : "")
				+ (m != null ? $" material {m.name} {m.mainTexture?.name} offset ({m.mainTextureOffset.x:F2}, {m.mainTextureOffset.y:F2})" : ""));
		}
	}
}
