/*
 * Plays from the title through the cut scene. The tests check the scene's timed steps by frame
 * count, that Return skips straight to the level, and that the debug bear's driving, clips,
 * material and turret respond to its keys.
 */
using UnityEngine;
using Xunit;

public class CutSceneTests : Play
{
	[Fact]
	public void CutScenePlaysOnItsScheduleThenLoadsTheLevelWithSixMinutes()
	{
		Game.Start();
		Run("click Blue (Speed)", "1");
		scrIntro intro = GameObject.Find("Camera").GetComponent<scrIntro>();
		Assert.Equal("red", intro.color2.mainTexture.name);
		Run("150");
		Assert.Contains("Placeholder Cut Scene (Press Enter to Skip)", GUI.screen);
		Assert.Equal(1, intro.action);
		Assert.True(Find("Fleet").position.z > -350);
		Run("310");
		// Frame counts add up across Run calls, and the click runs a frame of its own, so this
		// check comes 462 frames after the click. By then action is 2 and the fleet sits at z 0.
		Assert.Equal((2, 0f), (intro.action, Find("Fleet").position.z));
		Run("480");
		Assert.Equal(Find("MagnetSpot").position, Find("Magnet").position);
		Assert.Equal(25f, intro.camera.fieldOfView, 0.01f);
		Assert.Equal(Find("CamSpot5").position, intro.transform.position);
		Run("570");
		Assert.Equal(7, intro.action);
		Assert.Equal("scnDebug1", Engine.SceneName);
		Run("250");
		Assert.Equal("scnDemo07", Engine.SceneName);
		Assert.Contains("06:00", GUI.screen);
	}

	[Fact]
	public void ReturnSkipsTheCutScene()
	{
		Game.Start();
		Run("click Red (Attack)", "10", "1 Return", "1");
		Assert.Equal("scnDemo07", Engine.SceneName);
		// Skipping still gives the level a 360-second countdown, play mode 1 and camera 1.
		Assert.Equal((360, 1, 1), (GlobalStatic.countDownSeconds, GlobalStatic.playmode, GlobalStatic.cam));
	}

	[Fact]
	public void DebugBearDrivesWithItsAnimationsAndItsTurretTurnsToItsTarget()
	{
		Game.Start();
		Run("click Red (Attack)", "1");
		Run("50 UpArrow");
		Assert.Equal(6f, Find("TestBear").position.z, 0.2f);
		Assert.Equal("wheelsforward", Find("TestBear").animation.playing);
		Assert.Equal(WrapMode.Loop, Find("TestBear").animation["wheelsforward"].wrapMode);
		// The bare "1" frame releases the up arrow, so the bear goes to idle before X is held for
		// shooting.
		Run("1", "3 X");
		Assert.Equal("shooting", Find("TestBear").animation.playing);
		Run("1");
		Assert.Equal("idle", Find("TestBear").animation.playing);
		Assert.Equal("testBlue", Find("TestBearMesh").renderer.material.name);
		Run("200");
		Assert.InRange(Yaw("TestTurret"), 0, 1);
	}
}
