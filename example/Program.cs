// Plays the Unity engine's part: builds the tutorial scene in code (blank sprites for art), runs
// frames, does the player's and physics' part, and prints what a player would see.
using System.Linq;
using UnityEngine;

// Parent and active state are set before T is added, so with active false T's Awake and OnEnable
// wait until the object is switched on, after its fields are filled.
T Make<T>(string name, Transform parent = null, bool active = true) where T : Component, new()
{
    GameObject obj = new GameObject(name);
    obj.transform.parent = parent;
    obj.SetActive(active);
    return obj.AddComponent<T>();
}

TooltipManager panel = Make<TooltipManager>("Tooltip Panel");
UnityEngine.UI.Text tooltip = Make<UnityEngine.UI.Text>("Tooltip Text", panel.transform);
// Built off so m_tooltip is already assigned when switching it on below runs its Awake and
// OnEnable.
TutorialManager tutorial = Make<TutorialManager>("Tutorial Manager", active: false);
tutorial.m_tooltip = tooltip;
tutorial.gameObject.SetActive(true);

Player player = Make<Player>("Player");
// Trigger handlers read the collider's tag, which a Collider takes from its object, so body below
// counts as the player.
player.gameObject.tag = "Player";
Collider body = player.gameObject.AddComponent<Collider>();
player.currentHead = Make<Head>("Head", player.transform);
SpriteRenderer head = player.currentHead.gameObject.AddComponent<SpriteRenderer>();
player.currentHead.dieAnimator = player.currentHead.gameObject.AddComponent<DieAnimator>();
// Faces are named 1 to 6 in order, and DieAnimator shows faces[result - 1], so the printed die
// face is the rolled number.
player.currentHead.dieAnimator.faces = Enumerable.Range(1, 6).Select(i => new Sprite { name = i.ToString() }).ToArray();
// Kept off until its player and camera are set; switching it on runs Awake, which makes it the
// instance that Manager.GetPlayer and GetCamera read.
Manager manager = Make<Manager>("Manager", active: false);
manager.m_player = player;
manager.m_camera = Make<CameraController>("Camera");
manager.m_camera.transform.position = new Vector3(0, 0, -10);
manager.gameObject.SetActive(true);

TooltipCollider jumpStep = Make<TooltipCollider>("Jump Step");
jumpStep.text = "Press Jump";
jumpStep.fontSize = 24;
jumpStep.triggerButtonName = "Jump";
jumpStep.nextTooltip = Make<Event>("Die Event").gameObject;
TooltipCollider nextStep = Make<TooltipCollider>("Next Step");
nextStep.text = "Press Next";
nextStep.fontSize = 18;
nextStep.triggerButtonName = string.Empty;
// The jump step leads to the Die Event, and that event leads to the next step, whose empty button
// name leaves panel.Next below to advance it.
jumpStep.nextTooltip.GetComponent<Event>().nextTooltip = nextStep.gameObject;

TutorialPortal portal = Make<TutorialPortal>("Portal");
portal.gameObject.AddComponent<Animator>();
portal.transform.position = new Vector3(6, 0, 0);
portal.destination = new GameObject("Portal Path End").transform;
portal.destination.position = new Vector3(12, 0, 0);
portal.portalDest = new GameObject("Portal Exit").transform;
portal.portalDest.position = new Vector3(14, 2, 0);

// Each frame is 0.1 s of game time, so 10 frames make one second.
void Step(string action, int frames)
{
    for (int i = 0; i < frames; i++) Engine.Frame(0.1f);
    System.Console.WriteLine($"{action}: tooltip {(panel.gameObject.activeSelf ? "shown" : "hidden")} \"{tooltip.text}\" size {tooltip.fontSize}, die face {head.sprite?.name}");
    System.Console.WriteLine($"{action}: player at {player.transform.position}, can move {player.canMove}, head shown {head.enabled}, camera at {manager.m_camera.transform.position}");
}

Step("Start", 1);
jumpStep.gameObject.SendMessage("OnTriggerEnter", body);
Step("Entered the first step", 1);
// GetButtonDown sees the press only during the next frame.
Input.Press("Jump");
Step("Pressed Jump", 10);
nextStep.gameObject.SendMessage("OnTriggerEnter", body);
panel.Next();
portal.gameObject.SendMessage("OnTriggerEnter", body);
Step("Entered the second step, pressed Next, entered the portal", 6);
Step("Carried across", 10);
Step("Arrived", 12);
// Loading destroys every root object not kept, so player != null, which treats a destroyed object
// as null, shows the player survived.
Make<Exit>("Exit").gameObject.SendMessage("OnTriggerEnter", body);
System.Console.WriteLine($"Entered the exit: scene {UnityEngine.SceneManagement.SceneManager.GetActiveScene().name} loaded, player kept {player != null}");
