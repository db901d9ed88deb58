// The host's part: lays out a level, then rides it with the throttle held until time is up.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static System.Console;

// Reads key=value arguments into PlayerPrefs, builds a bike, camera, timer, high-score text and
// hazards as GameObjects, then steps frames through PlayerLoop and sends collision and trigger
// messages by hand, since nothing in the engine detects contact. Positions and labels are printed
// between steps. The final loop runs one-second frames until Constants.isGameOver is set. Each
// argument needs an '=' followed by an integer: "CurrentLevel=1" stores 1. A bare word throws
// IndexOutOfRangeException, and a non-number throws FormatException.
foreach (string arg in args)
	PlayerPrefs.SetInt(arg.Split('=')[0], int.Parse(arg.Split('=')[1]));
GameObject dirt = Make("dirt"), splash = Make("splash"), explosion = Make("explosion");
// LoadScene empties GameObject.all, so the three prefabs are never found by tag themselves;
// At("dirt") and the like find only Instantiate clones, which copy the tag.
SceneManager.LoadScene("Level"); // prefabs, made before, stay outside the level
GameObject bike = Make("Player", 2, 1), body = Make("bikebody", 2, 1), front = Make("frontwheel", 3), rear = Make("wheel", 1);
bike.AddComponent<Motorcycle_Controller>();
Rigidbody rigidbody = body.AddComponent<Rigidbody>();
Collider bodyCollider = body.AddComponent<Collider>();
particles dust = body.AddComponent<particles>();
dust.dirt = dirt;
dust.watersplash = splash;
// Parenting only links the transforms; positions stay world values, so each child keeps the x
// given to Make.
foreach (GameObject part in new[] { body, front, rear })
	part.transform.parent = bike.transform;
front.AddComponent<ConfigurableJoint>();
rear.AddComponent<ConfigurableJoint>();
GameObject camera = Make("MainCamera");
camera.transform.position = new Vector3(0, 0, -10);
camera.AddComponent<CameraController>();
Timer timer = Make("timer").AddComponent<Timer>();
timer.timerLabel = Make("label");
UILabel label = timer.timerLabel.AddComponent<UILabel>();
timer.currentLevelBG = Make("background");
Text high = Make("highScore").AddComponent<Text>();
high.gameObject.AddComponent<highScore>();
GameObject star = Make("star", 30);
star.AddComponent<stars>();
// Step skips disabled behaviours, so this one does nothing until some other code enables it.
star.AddComponent<followplayer>().enabled = false;
GameObject zone = Make("zone");
zone.AddComponent<AudioSource>();
zone.AddComponent<gravityonSide>();
GameObject trigger = Make("trigger"), skeleton = Make("skeleton", 10);
trigger.AddComponent<skelitonrunning>();
skeleton.transform.parent = trigger.transform;
// While inactive, it is skipped by Step and by FindGameObjectWithTag.
skeleton.SetActive(false);
skeleton.AddComponent<Rigidbody>();
skeleton.AddComponent<Animator>();
skeleton.AddComponent<mvoeskeliton>().speed = 2;
Make("ghost").AddComponent<Rigidbody>().gameObject.AddComponent<moveghost>();
Make("spinner").AddComponent<rotation>().value = 45;
dignalMovement mover = Make("mover").AddComponent<dignalMovement>();
// time is set to 2, and that value is then given to points.
mover.points = mover.time = 2;
GameObject platform = Make("platform", 5);
platform.AddComponent<Movement>();
GameObject car = Make("car", 40);
car.AddComponent<AudioSource>();
vehicleDestroyer destroyer = car.AddComponent<vehicleDestroyer>();
destroyer.frontwheel = front;
destroyer.rearwheel = rear;
destroyer.ExplosionparticalSystem = explosion;
destroyer.car = car;
Collider water = Make("water").AddComponent<Collider>();
Make("ignore").AddComponent<IgnoreCollision>();

Input.axes["Vertical"] = 1;
Run(1, 0.1f);
WriteLine($"{high.text}, timer {label.text}");
// SendMessage logs an error when no component of the object has the named method, so these names
// must match the handlers.
body.SendMessage("OnCollisionStay", new Collision { gameObject = Make("mud") });
body.SendMessage("OnTriggerStay", water);
WriteLine($"dirt at {At("dirt")}, splash at {At("splash")}, drag {rigidbody.drag}, mass {rigidbody.mass}");
body.SendMessage("OnTriggerExit", water);
trigger.SendMessage("OnTriggerEnter", front.AddComponent<Collider>());
Run(10, 0.1f);
foreach (GameObject touched in new[] { skeleton, star, zone })
	touched.SendMessage("OnTriggerEnter", bodyCollider);
platform.SendMessage("OnCollisionEnter", new Collision { gameObject = bike });
mover.gameObject.SendMessage("TriggerOn");
Run(10, 0.1f);
WriteLine($"skeleton at {At("skeleton")}, star at {At("star")}, gravity {Physics.gravity}, platform at {At("platform")}");
WriteLine($"camera at {At("MainCamera")}, mover at {At("mover")}, ghost at {At("ghost")}");
car.SendMessage("DestroyBike");
WriteLine($"explosion at {At("explosion")}, car shown {car.activeSelf}, crashed {Motorcycle_Controller.crashed}");
// The loop ends only once something sets Constants.isGameOver; each pass adds one second of level
// time.
while (!Constants.isGameOver)
{
	Run(1, 1);
	WriteLine($"timer {label.text}");
}
WriteLine($"game over, reason {Constants.gameOverReason}");

static GameObject Make(string tag, float x = 0, float y = 0)
{
	GameObject gameObject = new GameObject(tag) { tag = tag };
	gameObject.transform.position = new Vector3(x, y, 0);
	return gameObject;
}

// FindGameObjectWithTag gives null when no active object has the tag, so At then throws
// NullReferenceException, as it would after a due Destroy.
static Vector3 At(string tag) => GameObject.FindGameObjectWithTag(tag).transform.position;

// Adds frames × frame seconds of level time: Run(10, 0.1f) is one second.
static void Run(int frames, float frame)
{
	for (int i = 0; i < frames; i++)
		PlayerLoop.Step(frame);
}
