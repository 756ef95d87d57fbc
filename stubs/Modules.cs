// Stand-in for the Unity engine's modules that the scripts use, not the engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        internal static Scene activeScene;

        public static Scene GetActiveScene() => activeScene;

        /// <summary>No scene files here: loading destroys every root object not kept, then names the scene.</summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject root in Engine.objects.Where(o => o.transform.parent == null && !Engine.kept.Contains(o)).ToList())
                Engine.DestroyNow(root);
            activeScene = new Scene { name = sceneName };
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public int fontSize;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text;
        public UnityEngine.Color color;
    }
}

namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
        public double time, duration;
        /// <summary>There is no timeline asset here to play.</summary>
        public void Play() { }
    }
}

namespace UnityEngine.Tilemaps
{
    public class Tile : Object
    {
        public Sprite sprite;
        public virtual void RefreshTile(Vector3Int position, ITilemap tilemap) => tilemap.RefreshTile(position);
        public virtual void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData) => tileData.sprite = sprite;
    }

    public class ITilemap
    {
        public readonly List<Vector3Int> refreshed = new();
        public void RefreshTile(Vector3Int position) => refreshed.Add(position);
    }

    public struct TileData { public Sprite sprite; }
}
