/*
 * Checks the tile and sprite randomizers: weighted picks from sprite containers, a component that
 * sets its renderer's sprite once and then removes itself, and a flippable tile that passes
 * refreshes on to the tilemap but leaves the tile data alone.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Tilemaps;
using Xunit;

public class RandomizerTests : SceneTest
{
    static readonly Sprite a = new Sprite(), b = new Sprite(), never = new Sprite();

    static RandomSpriteContainer Weighted(Sprite sprite, float probability) =>
        new RandomSpriteContainer { sprite = sprite, probability = probability };

    [Fact]
    public void RandomizedTileGivesItsSpritesByWeight()
    {
        Random.InitState(3);
        // Weights 1, 0 and 0.5; the asserts ask only that a comes up more often than b, that b
        // comes up, and that the zero-weight sprite never does.
        RandomizedTile tile = new RandomizedTile { sprites = new[] { Weighted(a, 1), Weighted(never, 0), Weighted(b, 0.5f) } };
        TileData data = default;
        Sprite[] given = Enumerable.Range(0, 300).Select(_ => { tile.GetTileData(default, null, ref data); return data.sprite; }).ToArray();
        Assert.True(given.Count(sprite => sprite == a) > given.Count(sprite => sprite == b) && given.Contains(b));
        Assert.DoesNotContain(never, given);
    }

    [Fact]
    public void SpriteRandomizerPutsAChosenSpriteOnItsRendererAndRemovesItself()
    {
        Sprite Randomize(Sprite chosen, RandomSpriteContainer[] weighted = null, bool spriteCanBeNull = false)
        {
            SpriteRenderer renderer = Make<SpriteRenderer>("Decoration");
            renderer.sprite = a;
            SpriteRandomizer randomizer = renderer.gameObject.AddComponent<SpriteRandomizer>();
            randomizer.sprites = new[] { chosen };
            randomizer.spriteContainers = weighted;
            // Without containers the pick comes from sprites; with them, as the second case shows,
            // the container's b wins over the listed a.
            randomizer.trueRandom = weighted == null;
            randomizer.spriteCanBeNull = spriteCanBeNull;
            Frames(1);
            // One frame is enough for the randomizer to destroy itself, after which it compares
            // equal to null.
            Assert.True(randomizer == null);
            return renderer.sprite;
        }

        Assert.Equal(b, Randomize(b));
        Assert.Equal(b, Randomize(a, new[] { Weighted(b, 1) }));
        Assert.Null(Randomize(null, spriteCanBeNull: true));
        // The renderer started with a, so a null pick replaces it only when spriteCanBeNull is
        // set.
        Assert.Equal(a, Randomize(null));
    }

    [Fact]
    public void FlippableTileRefreshesItsPositionAndLeavesTheTileData()
    {
        ITilemap tilemap = new ITilemap();
        TileData data = new TileData { sprite = b };
        new FlippableTile { sprite = a }.RefreshTile(new Vector3Int(2, 3, 0), tilemap);
        new FlippableTile { sprite = a }.GetTileData(default, tilemap, ref data);
        Assert.Equal(new[] { new Vector3Int(2, 3, 0) }, tilemap.refreshed);
        Assert.Equal(b, data.sprite);
    }
}
