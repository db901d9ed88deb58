/*
 * Builds small levels on the stub engine and checks the src behaviours against expected numbers.
 * Each test calls Level to reset shared statics and make the bike, then adds the objects it needs
 * and sends trigger and collision messages by hand. It steps quarter-second frames with Run.
 * Positions are checked with At to three decimal places. Find returns null for inactive or
 * destroyed objects, so it checks what is shown or gone.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One class, so that the tests, which share the engine's statics, run in turn.
public class JobTests
{
	static GameObject Make(string tag, float x = 0, float y = 0)
	{
		GameObject gameObject = new GameObject(tag) { tag = tag };
		gameObject.transform.position = new Vector3(x, y, 0);
		return gameObject;
	}

	/// <summary>
	/// A collider on an object tagged "other", for checking that a handler ignores anything but the
	/// tag it expects.
	/// </summary>
	static Collider Other() => Make("other").AddComponent<Collider>();

	static GameObject Find(string tag) => GameObject.FindGameObjectWithTag(tag);

	static void Run(int frames)
	{
		// Each frame is 0.25 s, so Run(4) is one second of level time.
		for (int i = 0; i < frames; i++)
			PlayerLoop.Step(0.25f);
	}

	static void At(GameObject gameObject, float x, float y)
	{
		Assert.Equal(x, gameObject.transform.position.x, 3);
		Assert.Equal(y, gameObject.transform.position.y, 3);
	}

	// A new level with the bike and its body at x = 20. Prefabs, outside the level, are made before it.
	static Collider Level()
	{
		SceneManager.LoadScene("Test");
		Input.axes["Vertical"] = 0;
		// Level resets these statics and the input, but not PlayerPrefs or Physics.gravity, which
		// keep what earlier tests stored.
		Constants.isGameOver = Constants.isGamePause = Constants.isParkingComplete = false;
		Motorcycle_Controller.crashed = false;
		Motorcycle_Controller.isControllable = true;
		Make("Player", 20).AddComponent<Motorcycle_Controller>();
		GameObject body = Make("bikebody", 20);
		body.AddComponent<Rigidbody>();
		return body.AddComponent<Collider>();
	}

	[Fact]
	public void TimerCountsDownHoldsWhilePausedAndEndsTheGame()
	{
		Level();
		PlayerPrefs.SetInt("CurrentLevel", 1);
		Constants.gameOverReason = 1;
		UILabel label = Make("label").AddComponent<UILabel>();
		Timer timer = Make("timer").AddComponent<Timer>();
		timer.timerLabel = label.gameObject;
		timer.currentLevelBG = Make("background");
		// 121 frames are 30.25 s; 90 - 30.25 = 59.75 s left, shown as 00:59:75.
		Run(121);
		Assert.Equal("00:59:75", label.text);
		Assert.Null(Find("background"));
		Constants.isGamePause = true;
		Run(4);
		Assert.Equal("00:59:75", label.text);
		Constants.isGamePause = false;
		// 240 more frames add 60 s, 90.25 s unpaused in all, past the limit, so the label stops at
		// zero.
		Run(240);
		Assert.Equal("00:00:00", label.text);
		Assert.True(Constants.isGameOver);
		Assert.Equal(0, Constants.gameOverReason);
	}

	[Fact]
	public void PlatformSlidesUntilThePlayerLandsAndTheCameraMovesOverThePlayer()
	{
		Level();
		GameObject camera = Make("MainCamera");
		camera.transform.position = new Vector3(0, 5, -10);
		camera.AddComponent<CameraController>();
		GameObject platform = Make("platform", 5);
		platform.AddComponent<Movement>();
		// Four frames are one second; the platform goes from x 5 to 4, and after the Player lands
		// it stays there.
		Run(4);
		At(platform, 4, 0);
		platform.SendMessage("OnCollisionEnter", new Collision { gameObject = Find("Player") });
		Run(4);
		At(platform, 4, 0);
		At(camera, 20, 0);
		Assert.Equal(-10, camera.transform.position.z);
	}

	[Fact]
	public void DiagonalMoverMovesByPointsOverItsTime()
	{
		Level();
		dignalMovement mover = Make("mover", 1, 1).AddComponent<dignalMovement>();
		mover.points = 2;
		mover.time = 1;
		mover.gameObject.SendMessage("TriggerOn");
		// Two frames are half of the one-second move, so the mover is 1 of its 2 units along;
		// after 1.5 s it has stopped at (3, 3).
		Run(2);
		At(mover.gameObject, 2, 2);
		Run(4);
		At(mover.gameObject, 3, 3);
	}

	[Fact]
	public void StarRisesOnTheFirstTouchFollowsTheBodyAndIsDestroyedOnIt()
	{
		Collider body = Level();
		GameObject star = Make("star");
		stars pickup = star.AddComponent<stars>();
		star.AddComponent<followplayer>().enabled = false;
		star.SendMessage("OnTriggerEnter", Other());
		Run(1);
		At(star, 0, 0);
		star.SendMessage("OnTriggerEnter", body);
		// The second touch is sent to check that the rise starts only once.
		star.SendMessage("OnTriggerEnter", body);
		// One frame as long as Speed seconds completes the rise.
		PlayerLoop.Step(pickup.Speed);
		At(star, 1, pickup.Distance);
		Run(25);
		Assert.Null(Find("star"));
		// Destroy only drops the star from GameObject.all, so its transform can still be read
		// after it is gone.
		At(star, 20, 0);
	}

	[Fact]
	public void GravityZoneTurnsGravitySidewaysForTheBikeBodyOnly()
	{
		Collider body = Level();
		GameObject zone = Make("zone");
		AudioSource sound = zone.AddComponent<AudioSource>();
		gravityonSide side = zone.AddComponent<gravityonSide>();
		side.Up = true;
		zone.SendMessage("OnTriggerEnter", Other());
		Assert.Equal(-9.81f, Physics.gravity.y);
		zone.SendMessage("OnTriggerEnter", body);
		Assert.Equal(9.81f, Physics.gravity.x);
		Assert.True(sound.isPlaying);
		side.Up = false;
		zone.SendMessage("OnTriggerEnter", body);
		Assert.Equal(-9.81f, Physics.gravity.x);
	}

	[Fact]
	public void HighScoreShowsTheSavedScoreOrZero()
	{
		Level();
		Text label = Make("label").AddComponent<Text>();
		label.gameObject.AddComponent<highScore>();
		Run(1);
		Assert.Equal("High Score: 0", label.text);
		// Start runs once per component, so a second highScore is added to read the new value;
		// this key stays set for later tests.
		PlayerPrefs.SetInt("highScore", 250);
		label.gameObject.AddComponent<highScore>();
		Run(1);
		Assert.Equal("High Score: 250", label.text);
	}

	[Fact]
	public void GhostMovesRightAtRandomVerticalSpeedInsideItsBand()
	{
		Level();
		Rigidbody ghost = Make("ghost").AddComponent<Rigidbody>();
		ghost.gameObject.AddComponent<moveghost>();
		Run(1);
		Assert.Equal(-6.3f, ghost.position.y, 3);
		ghost.position = new Vector3(0, -20, 0);
		for (int i = 0; i < 20; i++)
		{
			Run(1);
			Assert.Equal(3, ghost.velocity.x);
			// Each frame's vertical speed must be one of five steps of 4.5 between -9 and 9, while
			// the horizontal speed stays 3.
			Assert.Contains(ghost.velocity.y, new[] { -9f, -4.5f, 0f, 4.5f, 9f });
		}
		Assert.Equal(-9.15f, ghost.position.y, 3);
	}

	[Fact]
	public void SkeletonRunsAttacksTheBodyRunsAgainAndIsGoneAfterTenSeconds()
	{
		Collider body = Level();
		GameObject skeleton = Make("skeleton");
		skeleton.AddComponent<Rigidbody>();
		Animator anim = skeleton.AddComponent<Animator>();
		skeleton.AddComponent<mvoeskeliton>().speed = 2;
		Run(4);
		At(skeleton, 2, 0);
		skeleton.SendMessage("OnTriggerEnter", body);
		Run(4);
		Assert.True(anim.GetBool("attck"));
		Run(3);
		Assert.False(anim.GetBool("attck"));
		Assert.True(anim.GetBool("running"));
		skeleton.SendMessage("OnTriggerEnter", body);
		Assert.True(anim.GetBool("attck"));
		// A ten-second delay set in Start falls due at 10.25 s, because Start runs in the first
		// Step, when level time is already 0.25. The skeleton is still found after 40 frames and
		// gone after the 41st.
		Run(29);
		Assert.NotNull(Find("skeleton"));
		Run(1);
		Assert.Null(Find("skeleton"));
	}

	[Fact]
	public void MudMakesDirtWithTheThrottleAndWaterSplashesSlowsAndStopsIt()
	{
		// The prefabs are made before Level, so they leave GameObject.all and Find sees only their
		// clones.
		GameObject dirt = Make("dirt"), splash = Make("splash");
		Collider body = Level();
		particles bursts = body.gameObject.AddComponent<particles>();
		bursts.dirt = dirt;
		bursts.watersplash = splash;
		Collision mud = new Collision { gameObject = Make("mud") };
		void Mud() => body.gameObject.SendMessage("OnCollisionStay", mud);
		Collider water = Make("water").AddComponent<Collider>();
		Rigidbody bike = body.GetComponent<Rigidbody>();
		// The first frame runs Start; the throttle is still 0, so mud makes no dirt.
		Run(1);
		Mud();
		Assert.Null(Find("dirt"));
		Input.axes["Vertical"] = 1;
		Run(1);
		Mud();
		// Dirt appears 0.5 to the left of the body at x 20.
		At(Find("dirt"), 19.5f, 0);
		Run(2);
		Assert.Null(Find("dirt"));
		body.gameObject.SendMessage("OnTriggerStay", water);
		At(Find("splash"), 18.5f, 0);
		Assert.Equal(0.8f, bike.drag);
		Assert.Equal(15, bike.mass);
		// While in water, mud makes no dirt.
		Mud();
		Assert.Null(Find("dirt"));
		body.gameObject.SendMessage("OnTriggerExit", water);
		Assert.Equal(0, bike.drag);
		Assert.Equal(6, bike.mass);
		Mud();
		Assert.NotNull(Find("dirt"));
	}

	[Fact]
	public void RotationTurnsAboutZAtValueDegreesPerSecond()
	{
		Level();
		rotation spinner = Make("spinner").AddComponent<rotation>();
		spinner.value = 90;
		Run(4);
		Assert.Equal(90, spinner.transform.rotation.eulerAngles.z, 3);
	}

	[Fact]
	public void SkeletonTriggerShowsTheSkeletonForTheFrontWheel()
	{
		Level();
		GameObject trigger = Make("trigger");
		trigger.AddComponent<skelitonrunning>();
		GameObject skeleton = Make("skeleton");
		skeleton.transform.parent = trigger.transform;
		skeleton.SetActive(false);
		trigger.SendMessage("OnTriggerEnter", Other());
		Assert.False(skeleton.activeSelf);
		trigger.SendMessage("OnTriggerEnter", Make("frontwheel").AddComponent<Collider>());
		Assert.True(skeleton.activeSelf);
	}

	[Fact]
	public void DestroyBikeFreesTheWheelsExplodesOnceAndEndsTheThrottle()
	{
		GameObject explosion = Make("explosion");
		Collider body = Level();
		Input.axes["Vertical"] = 1;
		Run(1);
		Assert.True(Motorcycle_Controller.accelerate);
		vehicleDestroyer destroyer = Make("destroyer", 30).AddComponent<vehicleDestroyer>();
		AudioSource sound = destroyer.gameObject.AddComponent<AudioSource>();
		destroyer.frontwheel = Make("frontwheel");
		destroyer.rearwheel = Make("wheel");
		destroyer.rearwheel.transform.parent = body.transform;
		destroyer.rearwheel.AddComponent<ConfigurableJoint>();
		ConfigurableJoint joint = destroyer.frontwheel.AddComponent<ConfigurableJoint>();
		joint.connectedBody = body.GetComponent<Rigidbody>();
		destroyer.ExplosionparticalSystem = explosion;
		destroyer.car = Make("car");
		// Joints, parenting, sound and flags are read right after the call, before any frame runs.
		destroyer.DestroyBike();
		Assert.Null(joint.connectedBody);
		Assert.Equal(ConfigurableJointMotion.Free, joint.zMotion);
		Assert.Null(destroyer.rearwheel.transform.parent);
		At(Find("explosion"), 30, 0);
		Assert.True(sound.isPlaying);
		Assert.False(destroyer.car.activeSelf);
		Assert.True(Motorcycle_Controller.crashed);
		Assert.Equal(1, Constants.gameOverReason);
		// The next frame's Update turns the throttle off even though Vertical is still 1.
		Run(1);
		Assert.False(Motorcycle_Controller.accelerate);
		Constants.gameOverReason = 0;
		// Once crashed, or once parking is complete, a further call leaves gameOverReason as it
		// is.
		destroyer.DestroyBike();
		Assert.Equal(0, Constants.gameOverReason);
		Motorcycle_Controller.crashed = false;
		Constants.isParkingComplete = true;
		destroyer.DestroyBike();
		Assert.Equal(0, Constants.gameOverReason);
	}
}
