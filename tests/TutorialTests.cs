/*
 * Drives the tutorial's behaviours on the stub engine, each test starting from the scene that
 * SceneTest's constructor resets. A trigger is simulated by Enter, which sends OnTriggerEnter to
 * every behaviour of the target object, and a button press by Input.Press, which counts only
 * during the next frame. Frames advance 0.1 seconds each unless told otherwise, so the asserts
 * placed between batches of frames bound, in frames, when each delayed action happens. Destroyed
 * objects are checked by comparing them with null.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TutorialTests : SceneTest
{
    [Fact]
    public void DepthTextureTurnsOnTheCamerasDepthTexture()
    {
        Camera camera = Make<Camera>("Camera");
        camera.gameObject.AddComponent<DepthTexture>();
        Frames(1);
        Assert.Equal(DepthTextureMode.Depth, camera.depthTextureMode);
    }

    [Fact]
    public void EnemyIndicatorRemovalDestroysTheKillListWhenThePlayerEnters()
    {
        EnemyIndicatorRemoval removal = Make<EnemyIndicatorRemoval>("Removal");
        removal.killList = new List<GameObject> { new GameObject(), new GameObject() };
        // Make tags each object with its name, so this collider is tagged Enemy and is ignored.
        Enter(removal, Make<Collider>("Enemy"));
        Frames(1);
        Assert.True(removal.killList.All(indicator => indicator != null));
        Enter(removal, Make<Collider>("Player"));
        // Destroy is queued until the end of the frame; after that, each indicator compares equal
        // to null.
        Frames(1);
        Assert.True(removal.killList.All(indicator => indicator == null));
    }

    [Fact]
    public void EventRollsTheDieThenShowsTheNextTooltip()
    {
        Player player = MakePlayer();
        Event tutorialEvent = Make<Event>("Event");
        GameObject next = tutorialEvent.nextTooltip = new GameObject();
        Frames(1);
        // The next tooltip, made active, is switched off by the first frame.
        Assert.False(next.activeSelf);
        // Fixer is called directly; the checks below put face 5 on the head within 5 frames (0.5
        // s), and the next tooltip and the event's own destruction between 0.5 and 0.8 s.
        tutorialEvent.Fixer();
        Frames(5);
        Assert.Equal("Face 5", player.currentHead.GetComponent<SpriteRenderer>().sprite.name);
        Assert.False(next.activeSelf || tutorialEvent == null);
        Frames(3);
        Assert.True(next.activeSelf && tutorialEvent == null);
    }

    [Fact]
    public void ExitLoadsTheLevelAndKeepsThePlayer()
    {
        Player player = MakePlayer();
        Enter(Make<Exit>("Exit"), player.GetComponent<Collider>());
        Assert.Equal("LevelTest", SceneManager.GetActiveScene().name);
        // The stub's LoadScene destroys every root that is not kept, so the player still being
        // there means it was kept.
        Assert.False(player == null);
        Make<Exit>("Exit").ExitToScene("Menu");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RiskyDiceShowsTheNextTooltipOnlyAfterTheFirstInteractionNearIt()
    {
        RewardDice dice = Make<RewardDice>("Dice");
        GameObject next = dice.gameObject.AddComponent<RiskyDicePiggyback>().nextTooltip = new GameObject();
        Collider player = Make<Collider>("Player");
        Enter(dice, player);
        dice.gameObject.SendMessage("OnTriggerExit", player);
        Input.Press("Interact");
        // Pressing Interact after leaving the trigger does nothing, even over 30 frames.
        Frames(30);
        Assert.False(next.activeSelf);

        Enter(dice, player);
        Input.Press("Interact");
        Frames(10);
        Input.Press("Interact");
        // The tooltip turns on between 18 and 22 frames after the first press near the dice, 8 to
        // 12 after the second.
        Frames(8);
        Assert.False(next.activeSelf);
        Frames(4);
        Assert.True(next.activeSelf);
        next.SetActive(false);
        Frames(15);
        // Once switched off it stays off, so it is shown only once.
        Assert.False(next.activeSelf);
    }

    [Fact]
    public void SavingScreenShowsSomeLinesOnceEachThenCompletes()
    {
        Random.InitState(7);
        UnityEngine.Playables.PlayableDirector timeline = Make<UnityEngine.Playables.PlayableDirector>("Timeline");
        timeline.duration = 1;
        GameObject screen = new GameObject();
        screen.SetActive(false);
        screen.transform.parent = timeline.transform;
        TMPro.TextMeshProUGUI text = screen.AddComponent<TMPro.TextMeshProUGUI>();
        Animator animator = screen.AddComponent<Animator>();
        SavingRandomLines saving = screen.AddComponent<SavingRandomLines>();
        saving.lineList = Enumerable.Range(1, 10).Select(i => new Line { line = "Line " + i }).ToList();
        // Switched on only after lineList is set, so its Awake and OnEnable see the lines.
        screen.SetActive(true);

        List<string> shown = new List<string> { text.text };
        // Quarter-second frames keep Time.time exact in float, which lets the assert below compare
        // it with the count: 5 lines shown means the final text came at exactly 5.0 s, one second
        // a line.
        for (Frames(1, 0.25f); text.text != "Save complete!"; Frames(1, 0.25f))
            if (text.text != shown.Last()) shown.Add(text.text);
        Assert.InRange(shown.Count, 4, 6);
        Assert.True(shown.Distinct().Count() == shown.Count && Time.time == shown.Count);
        Assert.True(text.color == Color.white && !timeline.enabled);
        Assert.Equal(new[] { "Complete" }, animator.played);

        screen.SetActive(false);
        Frames(1);
        screen.SetActive(true);
        // Switching the screen off and on again leaves exactly one line marked as played.
        Assert.Single(saving.lineList, line => line.hasPlayed);
    }

    [Fact]
    public void TooltipChainShowsEachStepAndAdvancesOnItsButtonOrNext()
    {
        Collider player = MakePlayer().GetComponent<Collider>();
        UnityEngine.UI.Text tooltip = MakeTutorialManager().m_tooltip;
        GameObject panel = tooltip.transform.parent.gameObject;
        Assert.False(panel.activeSelf);
        TooltipCollider first = Make<TooltipCollider>("1"), second = Make<TooltipCollider>("2"), third = Make<TooltipCollider>("3");
        Event tutorialEvent = Make<Event>("Event");
        first.text = "Jump over it";
        first.fontSize = 30;
        first.triggerButtonName = "Jump";
        first.nextTooltip = tutorialEvent.gameObject;
        tutorialEvent.nextTooltip = second.gameObject;
        second.triggerButtonName = string.Empty;
        second.nextTooltip = third.gameObject;
        third.nextTooltip = new GameObject();
        // Third starts off and must stay off until the second step is done.
        third.gameObject.SetActive(false);
        Frames(1);
        Assert.False(tutorialEvent.gameObject.activeSelf || second.gameObject.activeSelf);

        Enter(first, player);
        Assert.True(panel.activeSelf && tooltip.text == first.text && tooltip.fontSize == 30);
        Input.Press("Jump");
        Frames(1);
        // One frame after Jump, the panel hides and the first step is destroyed.
        Assert.False(panel.activeSelf || first != null);
        Frames(8);
        // Eight frames later the event has passed control to the second step.
        Assert.True(second.gameObject.activeSelf);
        Assert.False(third.gameObject.activeSelf || third.nextTooltip.activeSelf);

        Enter(second, player);
        Frames(3);
        Assert.False(second == null);
        panel.GetComponent<TooltipManager>().Next();
        Frames(1);
        // The second step has no button, so only the panel's Next ends it.
        Assert.True(second == null && third.gameObject.activeSelf);
    }

    [Fact]
    public void SkipLoadsTheLevelOnTheSecondCall()
    {
        TutorialManager tutorial = MakeTutorialManager();
        tutorial.Skip();
        // The first Skip loads nothing; the scene name is still the null that Reset left.
        Assert.Null(SceneManager.GetActiveScene().name);
        tutorial.Skip();
        Assert.Equal("LevelTest", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TrainingDummyFadesInItsShadowAndSettlesItsColour()
    {
        TrainingDummy dummy = Make<TrainingDummy>("Dummy");
        SpriteRenderer sprite = Make<SpriteRenderer>("Sprite", dummy.transform);
        SpriteRenderer shadow = Make<SpriteRenderer>("DropShadow", dummy.transform);
        Frames(1, 0.02f);
        // With 0.02 s frames, one frame takes the shadow's alpha to between 0.1 and 0.3, and 40
        // more (0.8 s) bring the red sprite's green back above 0.99.
        Assert.InRange(shadow.color.a, 0.1f, 0.3f);
        sprite.color = new Color(1, 0, 0, 1);
        Frames(40, 0.02f);
        Assert.True(sprite.color.g > 0.99f && shadow.color.a > 0.99f && shadow.color.r == 0);

        IEnemy enemy = dummy;
        enemy.Kill();
        Frames(1);
        Assert.True(enemy.EnemyType == EnemyType.TrainingDummy && dummy != null);
    }

    [Fact]
    public void DoorOpensOnTheFirstPlayerEntryOnly()
    {
        TutorialDoorOpen door = Make<TutorialDoorOpen>("Door");
        Animator animator = door.gameObject.AddComponent<Animator>();
        Collider player = Make<Collider>("Player");
        Enter(door, Make<Collider>("Enemy"));
        Enter(door, player);
        Enter(door, player);
        // Two player entries play Open once; the Enemy collider plays nothing.
        Assert.Equal(new[] { "Open" }, animator.played);
    }

    [Fact]
    public void PortalCarriesOnlyThePlayerAcross()
    {
        Player player = MakePlayer();
        SpriteRenderer head = player.currentHead.GetComponent<SpriteRenderer>();
        Transform camera = Manager.GetCamera.transform;
        camera.position = new Vector3(0, 0, -10);
        TutorialPortal portal = Make<TutorialPortal>("Portal");
        Animator animator = portal.gameObject.AddComponent<Animator>();
        portal.transform.position = new Vector3(4, 2, 0);
        portal.destination = new GameObject().transform;
        portal.destination.position = new Vector3(10, 0, 0);
        portal.portalDest = new GameObject().transform;
        portal.portalDest.position = new Vector3(20, 0, 0);
        Enter(portal, Make<Collider>("Enemy"));
        Frames(30);
        Assert.True(player.transform.position == default && player.canMove);

        Enter(portal, player.GetComponent<Collider>());
        Enter(portal, player.GetComponent<Collider>());
        Input.SetAxis("Horizontal", 1);
        Frames(1);
        Assert.Equal(new[] { "Active" }, animator.played);
        Assert.False(head.enabled || player.canMove);
        // The camera eases toward the portal at x 4 but keeps its z of -10.
        Assert.True(camera.position.x is > 0 and < 4 && camera.position.z == -10);
        Frames(6);
        Assert.InRange(player.transform.position.x, 1f, 9f);
        Frames(8);
        // After 15 frames the player sits at the exit, (20, 0, 0), still unable to move.
        Assert.True(player.transform.position == portal.portalDest.position && !player.canMove);

        Frames(10);
        Assert.True(head.enabled && player.canMove && camera.position == new Vector3(0, 0, -10));
        Frames(1);
        // With Horizontal held at 1 and speed 5, a 0.1 s frame moves the player 0.5, to x 20.5.
        Assert.True(player.transform.position.x > 20);
    }
}
