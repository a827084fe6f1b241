using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game from the start (Game.Start, as `dotnet run --project example` does) in its own folder.
public abstract class Play
{
	protected Play()
	{
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory("blumebear").FullName);
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) Game.Command(command);
	}
}

public class SaveFileTests : Play
{
	[Fact]
	public void MissingSaveFileIsMadeWithDefaultsAndAnExistingNameIsRead()
	{
		Game.Start();
		Run("1");
		Assert.Equal(new[] { "7594456121329833018", "Enter Your Name", "" }, File.ReadAllText("blumebear.txt").Split('\n'));
		Assert.Equal("Enter Your Name", GlobalStatic.playname);

		File.WriteAllText("blumebear.txt", "7594456121329833018\nBob\n");
		Game.Start();
		Run("1");
		Assert.Equal("Bob", GlobalStatic.playname);
	}
}
