/*
 * Plays the level with the Red bear unless another is named. The tests check, by frame counts, the
 * key states, driving and turret modes, shots, the servbot, the camera, breaking the crate and its
 * rewards, the HUD countdown and the scrolling ocean.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void KeysSetPressHoldAndReleaseOnlyWhileControlIsOnAndBAddsAmmo()
	{
		Level();
		Run("1 UpArrow");
		// On the first held frame, press and hold are both 1. One frame without the key sets
		// release to 1, and the frame after clears it again.
		Assert.Equal((1, 1, 0), (scrInput.press_up, scrInput.hold_up, scrInput.release_up));
		Run("1");
		Assert.Equal((0, 0, 1), (scrInput.press_up, scrInput.hold_up, scrInput.release_up));
		Run("1");
		Assert.Equal(0, scrInput.release_up);
		GlobalStatic.control = 0;
		Run("1 UpArrow");
		// With control at 0, a held key sets no press.
		Assert.Equal(0, scrInput.press_up);
		GlobalStatic.control = 1;
		Run("3 B");
		// Holding B for three frames raised Red's 750 ammo to 756.
		Assert.Equal(756, GlobalStatic.playerammo);
	}

	[Fact]
	public void DriveModeMovesTurnsTheTiresAndTheTurretSwingsToThePointAhead()
	{
		Level();
		Quaternion tire = Find("TireFL").rotation;
		Run("50 UpArrow");
		// Both directions cover 0.12 per frame: 50 frames forward reach z 6, and 25 frames back
		// return to z 3.
		Assert.Equal(6f, Find("Blumebear").position.z, 0.01f);
		Assert.NotEqual(tire, Find("TireFL").rotation);
		Run("25 DownArrow");
		Assert.Equal(3f, Find("Blumebear").position.z, 0.01f);
		Run("30 LeftArrow");
		// 30 frames of left turn the hull 90 degrees, to yaw 270. The turret follows it and the
		// arms stay at x 90.
		Assert.Equal(270f, Yaw("Blumebear"), 0.01f);
		Assert.Equal(270f, Yaw("Turret"), 0.01f);
		Assert.Equal(90f, Find("Arms").eulerAngles.x, 0.1f);
	}

	[Fact]
	public void RightShiftSwitchesToTurretModeWhereTheArmsAimAndTheTurretTurns()
	{
		Level();
		Run("1 RightShift", "1");
		Assert.Equal((2, 2), (GlobalStatic.playmode, GlobalStatic.cam));
		Run("100 UpArrow");
		Assert.Equal(40f, Find("Arms").eulerAngles.x, 0.1f);
		Run("100 DownArrow");
		// The arms end near 130 degrees about x, and eulerAngles.x cannot show that because its
		// Atan2 has a non-negative cosine and stays within ±90. The test therefore checks the aim
		// vector instead: up turned by 130 degrees is (0, cos 130, sin 130) ≈ (0, -0.643, 0.766).
		Vector3 aim = Find("Arms").rotation * Vector3.up;
		Assert.Equal((-0.643f, 0.766f), (System.MathF.Round(aim.y, 3), System.MathF.Round(aim.z, 3)));
		Run("25 LeftArrow");
		// In turret mode, 25 frames of left turn only the turret, by 45 degrees, while the hull
		// stays at z 0.
		Assert.Equal(315f, Yaw("Turret"), 0.01f);
		Assert.Equal(0f, Find("Blumebear").position.z, 0.01f);
		Run("1 RightShift", "1");
		Assert.Equal((1, 1), (GlobalStatic.playmode, GlobalStatic.cam));
		// Back in drive mode the turret starts near its turned yaw, and after 300 frames it faces
		// forward again.
		Assert.InRange(Yaw("Turret"), 315, 320);
		Run("300");
		Near(Vector3.forward, Find("Turret").rotation * Vector3.forward);
	}

	[Fact]
	public void ShotsCostAmmoFlyAlongTheBarrelAndGoAfterThreeSecondsOrOnLand()
	{
		Level();
		Quaternion gun = Find("GunL").rotation;
		Run("1 Z", "1");
		Assert.NotEqual(gun, Find("GunL").rotation);
		Assert.Equal((1, 1), (Count("Bullet(Clone)"), Count("Flash(Clone)")));
		Run("10");
		Assert.Equal((749, 0), (GlobalStatic.playerammo, Count("Flash(Clone)")));
		// Ten frames after the shot, the bullet is near (-1.5, 2, 14), the flash is gone and ammo
		// is down by one.
		Near(new Vector3(-1.5f, 2, 14), Find("Bullet(Clone)").position);
		Run("140");
		Assert.Equal(0, Count("Bullet(Clone)"));

		Run("1 RightShift", "1", "25 LeftArrow", "1 Z", "1", "60");
		// The turned shot is gone within 60 frames, sooner than the first, and ammo is now 748.
		Assert.Equal((0, 748), (Count("Bullet(Clone)"), GlobalStatic.playerammo));

		GlobalStatic.playerammo = 0;
		Run("1 X", "1");
		// With ammo at 0, no bullet appears.
		Assert.Equal(0, Count("Bullet(Clone)"));
	}

	[Fact]
	public void ServbotGoesOutOnFootAndBoardsAgainOnlyWithinEightUnits()
	{
		Level();
		Run("1 S", "1", "20");
		// S sends the servbot out on foot in play mode 3 with camera 3, and control stays on.
		Assert.Equal((3, 3, 1), (GlobalStatic.playmode, GlobalStatic.cam, GlobalStatic.control));
		Assert.Equal("idle", Find("Servbot").animation.playing);
		Run("100 UpArrow");
		Assert.Equal("walk", Find("Servbot").animation.playing);
		Near(new Vector3(0, 0, 18.6f), Find("Servbot").position);
		// At z 18.6 the servbot is too far away to board, so the mode stays 3. After walking back
		// for 100 frames it boards and returns to (0, 3, 0).
		Run("1", "1 S", "1", "20");
		Assert.Equal(3, GlobalStatic.playmode);
		Run("100 DownArrow", "1 S", "1", "20");
		Assert.Equal((1, 1), (GlobalStatic.playmode, GlobalStatic.cam));
		Near(new Vector3(0, 3, 0), Find("Servbot").position);
	}

	[Fact]
	public void CameraViewFieldOfViewAndFogFollowTheModeAndThePointsFollowTheirTargets()
	{
		Level();
		Run("50 UpArrow");
		Transform cam = Find("Camera");
		Near(new Vector3(0, 8, -14), Find("CamDrive").position, 0.2f);
		Near(Find("CamDrive").position, cam.position, 0.5f);
		// Drive mode uses field of view 20 with no fog. Turret mode moves the camera to CamTurret,
		// with field of view 60 and fog on.
		Assert.Equal((20f, false), (cam.camera.fieldOfView, RenderSettings.fog));
		Run("1 RightShift", "100");
		Near(Find("CamTurret").position, cam.position);
		Assert.Equal(60f, cam.camera.fieldOfView, 0.01f);
		Assert.True(RenderSettings.fog);
	}

	/// <summary>
	/// The first hit leaves the crate at hp 2 with its broken material, and the second hit destroys
	/// it.
	/// </summary>
	static void BreakCrate()
	{
		Level();
		Run("1 Z", "1", "1 X", "60");
		Assert.Equal((2f, "crateBroken"), (Find("Crate").GetComponent<scrDamage>().hp, Find("Crate").renderer.material.name));
		Run("1 Z", "1", "1 X", "60");
	}

	[Fact]
	public void BulletsBreakTheCrateForItsScoreZennyAndDebrisThatGoes()
	{
		BreakCrate();
		Assert.Null(Find("CrateBase"));
		Assert.Null(Find("Crate"));
		Assert.Equal(100, GlobalStatic.playerscore);
		Assert.Equal(new Vector3(0, 0, 60), Find("Debris(Clone)").position);
		Assert.Equal(2, Count("Zenny(Clone)"));
		Assert.Equal(new[] { "purple", "blue" }, Engine.objects.FindAll(o => o.name == "Zenny(Clone)").ConvertAll(o => o.GetComponent<scrZenny>().type));
		// Debris stops emitting within 250 frames and is removed 150 frames later.
		Run("250");
		Assert.False(Find("Debris(Clone)").GetComponent<ParticleEmitter>().emit);
		Run("150");
		Assert.Null(Find("Debris(Clone)"));
	}

	[Fact]
	public void DrivingIntoZennyAddsItsWorth()
	{
		BreakCrate();
		Run("600 UpArrow");
		// Driving over both zenny collects 300 in all and removes them.
		Assert.Equal((300, 0), (GlobalStatic.playerzenny, Count("Zenny(Clone)")));
	}

	[Fact]
	public void HudShowsLifeAmmoTimeZennyAndScoreThenTimeUpAndTheResetAtZero()
	{
		Level("Yellow (Endurance)");
		// The HUD lines are life/max, ammo/max, time, zenny and score, here the Yellow bear's 750
		// life and 500 ammo.
		Assert.Equal(new[] { "750/750", "500/500", "06:00", "0", "0" }, GUI.screen);
		Run("1 S", "1");
		Assert.Equal("1/1", GUI.screen[0]);
		// 17800 frames at 50 a second are 356 seconds, which takes 06:00 to 00:04.
		Run("17800");
		Assert.Equal("00:04", GUI.screen[2]);
		Run("50");
		// At time up, TIME UP! heads the screen. The level stays for 100 more frames and returns
		// to the title within 60 after that.
		Assert.Equal(new[] { "TIME UP!", "1/1", "500/500", "00:03" }, GUI.screen.GetRange(0, 4));
		Run("100");
		Assert.Equal("scnDemo07", Engine.SceneName);
		Run("60");
		Assert.Equal("scnTitle", Engine.SceneName);
	}

	[Fact]
	public void OceanTextureScrolls()
	{
		Level();
		Run("50");
		Vector2 offset = Find("Ocean").renderer.material.mainTextureOffset;
		// The offset matches the time of the previous frame, so the expected value uses Time.time
		// minus one deltaTime.
		float time = Time.time - Time.deltaTime;
		Assert.Equal((-0.05f * time, 0.1f * time), (offset.x, offset.y));
	}
}
