// The game's three scenes, built in code as the Unity editor's scene files would hold them: the objects,
// their components and fields, children and prefabs that the scripts use. One drive up the road (+z)
// meets the crate, its zenny and the goal; the rock stands off the road to the left.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// One skin object is shared by scrGUI, xTitleScreen and scrGoal, and because the field is
	/// static the same instance is handed out each time a scene is rebuilt.
	/// </summary>
	static readonly GUISkin skin = new GUISkin { name = "BlumeSkin" };
	/// <summary>
	/// This is read afresh on every scene build, so the SCORE_URL environment variable overrides
	/// the fixed default for both the score form and the goal.
	/// </summary>
	static string ScoreUrl => Environment.GetEnvironmentVariable("SCORE_URL") ?? "http://127.0.0.1:8642/scores/submitbge.php";

	/// <summary>
	/// The parent is set before the position, so x, y and z are world coordinates that the position
	/// setter turns into a local offset. The constructor also registers the object with the engine,
	/// so it is live at once.
	/// </summary>
	static GameObject Obj(string name, float x, float y, float z, GameObject parent = null)
	{
		var o = new GameObject(name);
		o.transform.parent = parent?.transform;
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// Builds an unparented marker whose world rotation is pitch about x and yaw about y, with no
	/// roll.
	/// </summary>
	static Transform Spot(string name, float x, float y, float z, float pitch, float yaw)
	{
		Transform t = Obj(name, x, y, z).transform;
		t.rotation = Quaternion.Euler(pitch, yaw, 0);
		return t;
	}

	/// <summary>
	/// Templates for Instantiate are made inactive so that the frame loop, Find and the overlap
	/// test skip them. A clone is a new GameObject, which starts active and copies the tag.
	/// </summary>
	static GameObject Prefab(string name, string tag = "Untagged")
	{
		GameObject o = Obj(name, 0, 0, 0);
		o.active = false;
		o.tag = tag;
		return o;
	}

	/// <summary>
	/// Returns the very Material placed on the new Renderer, so a script holding it, as
	/// blume.colorType does, changes what the object shows.
	/// </summary>
	static Material Paint(GameObject o, string material) => (o.AddComponent<Renderer>().material = Mat(material));
	static Material Mat(string name) => new Material { name = name };
	static Texture Tex(string name) => new Texture { name = name };

	static Animation Clips(GameObject o, params string[] clips)
	{
		Animation animation = o.AddComponent<Animation>();
		foreach (string clip in clips) animation.AddClip(clip);
		return animation;
	}

	// 0 "scnTitle"
	public static void Title()
	{
		GameObject control = Obj("_Control", 0, 0, 0);
		control.AddComponent<AudioSource>();
		control.AddComponent<GlobalStatic>();
		control.AddComponent<scrInput>();
		control.AddComponent<scrGUI>().customSkin = skin;
		Obj("Title", 0, 0, 0).AddComponent<xTitleScreen>().customSkin = skin;
		string[] bears = { "RedBear", "BlueBear", "YellowBear" };
		// The bears sit at x = 4i - 4, which gives -4, 0 and 4 on the line z = 5. They carry
		// clickValue 1, 2 and 3 in that order.
		for (int i = 0; i < 3; i++) Obj(bears[i], 4 * i - 4, 0, 5).AddComponent<scrMouse>().clickValue = i + 1;
	}

	// 1 "scnDebug1": the placeholder cut scene, the debug test bear with its turret, and the test score form.
	public static void CutScene()
	{
		GameObject cam = Obj("Camera", 0, 10, -40);
		cam.AddComponent<Camera>().fieldOfView = 40;
		scrIntro intro = cam.AddComponent<scrIntro>();
		intro.camSpot1 = Spot("CamSpot1", 0, 10, -40, 10, 0);
		intro.camSpot2 = Spot("CamSpot2", 30, 15, -30, 15, -45);
		intro.camSpot3 = Spot("CamSpot3", 0, 40, -10, 60, 0);
		intro.camSpot4 = Spot("CamSpot4", -20, 25, 0, 30, 60);
		intro.camSpot5 = Spot("CamSpot5", 0, 5, -20, -20, 0);
		// The target starts at camSpot1, which sits at the camera's own position (0, 10, -40).
		intro.target = intro.camSpot1;
		intro.ocean = Obj("Ocean", 0, -1, 0);
		Paint(intro.ocean, "sea");
		intro.color2 = Mat("blumeBlue");
		intro.color3 = Mat("blumeYellow");
		intro.texture1 = Tex("red");
		intro.texture2 = Tex("blue");
		intro.texture3 = Tex("yellow");
		intro.fleet = Obj("Fleet", 0, 0, 0).transform;
		intro.magPos = Spot("MagnetSpot", 0, 30, 10, 0, 90);
		intro.magnet = Obj("Magnet", 0, 60, -50).transform;
		intro.fallBear = Obj("FallingBear", 0, 25, 10).transform;
		intro.fallMgnt = Obj("FallingMagnet", 0, 30, 10).transform;
		intro.drache = Obj("Drache", 0, 50, 100).transform;
		intro.dPoint1 = Obj("DrachePoint1", 0, 30, 40).transform;
		intro.dPoint2 = Obj("DrachePoint2", 60, 40, 80).transform;

		GameObject bear = Obj("TestBear", 20, 0, 0);
		bear.AddComponent<CharacterController>();
		Clips(bear, "idle", "shooting", "wheelsforward");
		xTestMotion motion = bear.AddComponent<xTestMotion>();
		motion.type1 = Mat("testRed");
		motion.type2 = Mat("testBlue");
		motion.type3 = Mat("testYellow");
		motion.blumetype = 2;
		// Parented to the bear at (20, 0, 0), the mesh at world (20, 1, 0) is stored with local
		// position (0, 1, 0).
		GameObject mesh = Obj("TestBearMesh", 20, 1, 0, bear);
		Paint(mesh, "testPlain");
		motion.blumemesh = mesh.transform;
		xTurretForward turret = Obj("TestTurret", 20, 2, 0, bear).AddComponent<xTurretForward>();
		turret.transform.rotation = Quaternion.Euler(0, 90, 0);
		turret.moderead = bear;
		turret.target = Obj("TestAim", 20, 2, 10, bear).transform;

		Obj("ScoreForm", 0, 0, 0).AddComponent<xScorePHP>().url = ScoreUrl;
	}

	// 2 "scnDemo07": the level.
	public static void Level()
	{
		GameObject bear = Obj("Blumebear", 0, 0, 0);
		bear.tag = "Player";
		// The controller is also a Collider, so this radius is the bear's sphere in the overlap
		// test.
		bear.AddComponent<CharacterController>().radius = 2.5f;
		scrBlumebear blume = bear.AddComponent<scrBlumebear>();
		blume.colorType = Paint(bear, "blumebear");
		blume.texture0 = Tex("green");
		blume.texture1 = Tex("red");
		blume.texture2 = Tex("blue");
		blume.texture3 = Tex("yellow");
		blume.texture4 = Tex("purple");
		blume.ahead = Obj("Ahead", 0, 2, 10, bear).transform;
		blume.turret = Obj("Turret", 0, 2, 0, bear);
		blume.arms = Obj("Arms", 0, 2, 0, blume.turret);
		// The arms get a world pitch of 90. Because Obj sets the parent first, the guns and shot
		// points below still land at the world positions given under this rotated parent.
		blume.arms.transform.rotation = Quaternion.Euler(90, 0, 0);
		blume.gunL = Obj("GunL", -1.5f, 2, 0, blume.arms);
		blume.gunR = Obj("GunR", 1.5f, 2, 0, blume.arms);
		// This is written as a local rotation, so each gun is turned 90 about z relative to the
		// pitched arms.
		blume.gunL.transform.localRotation = blume.gunR.transform.localRotation = Quaternion.Euler(0, 0, 90);
		blume.shotL = Obj("ShotL", -1.5f, 2, 2, blume.arms);
		blume.shotR = Obj("ShotR", 1.5f, 2, 2, blume.arms);
		blume.shotL.AddComponent<AudioSource>();
		blume.shotR.AddComponent<AudioSource>();
		blume.tireFL = Obj("TireFL", -1.5f, 0.5f, 1.5f, bear);
		blume.tireFR = Obj("TireFR", 1.5f, 0.5f, 1.5f, bear);
		blume.tireBL = Obj("TireBL", -1.5f, 0.5f, -1.5f, bear);
		blume.tireBR = Obj("TireBR", 1.5f, 0.5f, -1.5f, bear);
		// The field keeps the prefab's Rigidbody, not its GameObject, so Instantiate on it returns
		// the clone's Rigidbody. The clone carries the Bullet tag.
		GameObject bullet = Prefab("Bullet", "Bullet");
		bullet.AddComponent<Collider>();
		bullet.AddComponent<scrBulletBlume>().bulletspeed = 60;
		blume.bullet = bullet.AddComponent<Rigidbody>();
		blume.blast = Prefab("Flash");
		blume.blast.AddComponent<scrBulletBlast>();

		GameObject servbot = Obj("Servbot", 0, 3, 0);
		servbot.AddComponent<CharacterController>();
		scrServbot pilot = servbot.AddComponent<scrServbot>();
		pilot.serv = Clips(servbot, "idle", "walk");
		pilot.blume = bear.transform;

		GameObject cam = Obj("Camera", 0, 8, -20);
		cam.AddComponent<Camera>();
		scrCam view = cam.AddComponent<scrCam>();
		view.posDrive = CamPoint("CamDrive", bear, 8, -20, 15);
		view.posTurret = CamPoint("CamTurret", bear, 5, -8, 10);
		view.posServbot = CamPoint("CamServbot", servbot, 3, -8, 10);
		view.posGoal = Spot("CamGoal", 0, 10, 140, 20, 180);

		GameObject ocean = Obj("Ocean", 0, -1, 0);
		Paint(ocean, "sea");
		ocean.AddComponent<scrOcean>();

		// The crate is created under CrateBase at (0, 0, 60), so its local position is (0, 1, 0).
		// Its sphere of 1.5 meets the bear's 2.5 while the bear at y 0 is within about 3.87 of z
		// 60, since 1 + 3.87² is just under 16.
		GameObject crate = Obj("Crate", 0, 1, 60, Obj("CrateBase", 0, 0, 60));
		crate.AddComponent<Collider>().radius = 1.5f;
		Paint(crate, "crate");
		scrDamage damage = crate.AddComponent<scrDamage>();
		damage.hitSound = damage.breakSound = crate.AddComponent<AudioSource>();
		damage.hp = 5;
		damage.score = 100;
		damage.breakable = true;
		damage.broken = Mat("crateBroken");
		damage.replaceable = true;
		damage.replacewith = Prefab("Debris");
		damage.replacewith.AddComponent<ParticleEmitter>();
		damage.replacewith.AddComponent<xStopSmoke>();
		damage.replacewith.AddComponent<scrDestruct>().wait = 8;
		damage.zenDrop = 2;
		// No type is assigned here. With a null type, scrZenny adds no zenny on pickup and only
		// destroys the clone.
		damage.zenny = Prefab("Zenny");
		damage.zenny.AddComponent<Collider>().radius = 1;
		damage.zenny.AddComponent<scrZenny>();

		// The rock lies off the road at x -30. It and the bear touch only when their centres are
		// under 5.5 apart (2.5 + 3).
		GameObject rock = Obj("Rock", -30, 2, 30);
		rock.tag = "Land";
		rock.AddComponent<Collider>().radius = 3;

		// The goal stands at z 120 on the road line. A bear driving up x 0, y 0 first overlaps it
		// once its z passes 114.5, since 2.5 + 3 = 5.5.
		GameObject goal = Obj("Goal", 0, 0, 120);
		goal.AddComponent<Collider>().radius = 3;
		goal.AddComponent<AudioSource>();
		scrGoal finish = goal.AddComponent<scrGoal>();
		finish.url = ScoreUrl;
		finish.blackbg = Tex("black");
		finish.customSkin = skin;
	}

	/// <summary>
	/// The point starts at world (0, yOffset, zOffset) with the given pitch. The same offsets and
	/// the target go to scrCamPoints.
	/// </summary>
	static Transform CamPoint(string name, GameObject target, float yOffset, float zOffset, float pitch)
	{
		Transform t = Spot(name, 0, yOffset, zOffset, pitch, 0);
		scrCamPoints follow = t.gameObject.AddComponent<scrCamPoints>();
		follow.target = target.transform;
		follow.yOffset = yOffset;
		follow.zOffset = zOffset;
		return t;
	}
}
