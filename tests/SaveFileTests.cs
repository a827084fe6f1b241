using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game from the start (Game.Start and Game.Command, as `dotnet run --project example`
// does) in a folder of its own, which goes afterwards, with what the game prints in Out.
public abstract class Play : IDisposable
{
	protected readonly StringWriter Out = new StringWriter();
	/// <summary>
	/// Relative paths such as blumebear.txt resolve here. The current directory, Console.Out and
	/// the statics are process-wide, so tests run one at a time.
	/// </summary>
	readonly DirectoryInfo folder = Directory.CreateTempSubdirectory("blumebear");

	protected Play()
	{
		Directory.SetCurrentDirectory(folder.FullName);
		Console.SetOut(Out);
	}

	public void Dispose() => folder.Delete(true);

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) Game.Command(command);
	}

	// From the start to the level: choose a bear, skip the cut scene.
	protected static void Level(string bear = "Red (Attack)")
	{
		Game.Start();
		// Wait 1, choose, wait 1 for the cut scene, skip it with Return, then wait 2 for the
		// level.
		Run("1", "click " + bear, "1", "1 Return", "2");
		Assert.Equal("scnDemo07", Engine.SceneName);
	}

	/// <summary>
	/// Gives null for a missing object instead of throwing.
	/// </summary>
	protected static Transform Find(string name) => GameObject.Find(name)?.transform;
	protected static int Count(string name) => Engine.objects.Count(o => o.name == name);
	protected static void Near(Vector3 expected, Vector3 actual, float within = 0.01f) =>
		Assert.True(Vector3.Distance(expected, actual) < within, $"expected {expected}, got {actual}");
	protected static float Yaw(string name) => Find(name).eulerAngles.y;
}

public class SaveFileTests : Play
{
	[Fact]
	public void MissingSaveFileIsMadeWithDefaultsAndAnExistingNameIsRead()
	{
		Game.Start();
		Run("1");
		// The default file has three lines; the empty last one comes from the trailing newline.
		Assert.Equal(new[] { "7594456121329833018", "Enter Your Name", "" }, File.ReadAllText("blumebear.txt").Split('\n'));
		Assert.Equal("Enter Your Name", GlobalStatic.playname);

		// A file that already exists is read, not replaced; its second line becomes the name.
		File.WriteAllText("blumebear.txt", "7591456221339834018\nBob\n");
		Game.Start();
		Run("1");
		Assert.Equal(("Bob", 1, 2, 3, 4), (GlobalStatic.playname, GlobalStatic.victory0, GlobalStatic.victory1, GlobalStatic.victory2, GlobalStatic.victory3));
	}
}
