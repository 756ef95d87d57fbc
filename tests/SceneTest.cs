using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and joins what it needs as the level's scene does.</summary>
public abstract class SceneTest
{
    protected SceneTest() => Engine.Reset();

    /// <summary>A T on a new object named and tagged name.</summary>
    protected static T Make<T>(string name, Transform parent = null) where T : Component, new()
    {
        GameObject obj = new GameObject(name) { tag = name };
        obj.transform.parent = parent;
        return obj.AddComponent<T>();
    }

    protected static void Enter(Component target, Collider collider) => target.gameObject.SendMessage("OnTriggerEnter", collider);

    protected static void Frames(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++) Engine.Frame(deltaTime);
    }

    /// <summary>The Manager with its Player (a Head with a six-faced die) and camera.</summary>
    protected static Player MakePlayer()
    {
        Player player = Make<Collider>("Player").gameObject.AddComponent<Player>();
        Head head = player.currentHead = Make<Head>("Head", player.transform);
        head.gameObject.AddComponent<SpriteRenderer>();
        head.dieAnimator = head.gameObject.AddComponent<DieAnimator>();
        head.dieAnimator.faces = Enumerable.Range(1, 6).Select(i => new Sprite { name = "Face " + i }).ToArray();
        Manager manager = Make<Manager>("Manager");
        manager.m_player = player;
        manager.m_camera = Make<CameraController>("Camera");
        return player;
    }

    /// <summary>The tooltip panel with its Text, and the TutorialManager built inactive and filled.</summary>
    protected static TutorialManager MakeTutorialManager()
    {
        GameObject obj = new GameObject();
        obj.SetActive(false);
        TutorialManager tutorial = obj.AddComponent<TutorialManager>();
        tutorial.m_tooltip = Make<UnityEngine.UI.Text>("Text", Make<TooltipManager>("Panel").transform);
        obj.SetActive(true);
        return tutorial;
    }
}
