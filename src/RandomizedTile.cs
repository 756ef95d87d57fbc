/*
 * Each GetTileData call makes a fresh weighted random pick from the sprites array and falls back
 * to the first entry when no slice matches.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class RandomizedTile : Tile {

    public RandomSpriteContainer[] sprites;

    public override void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData) {
        float val = 0;
        
        for (int i = 0; i < sprites.Length; i++) {
            val += sprites[i].probability;
        }
        
        // Multiplying by count over the weight sum makes the scaled weights add up to the count,
        // which is rnd's range; weights 0.2 and 0.6 give mlt 2.5 and slices 0.5 and 1.5.
        float mlt = sprites.Length / val;
        float rnd = Random.Range(0f, sprites.Length);
        val = 0;
        
        bool calc = false;
        
        for (int i = 0; i < sprites.Length; i++) {
            
            if (rnd < val + sprites[i].probability * mlt && rnd > val) {
                tileData.sprite = sprites[i].sprite;
                calc = true;
                break;
            }
            
            val += sprites[i].probability * mlt;

        }
        
        // The strict comparisons miss a rnd lying exactly on a slice boundary, such as zero, so
        // that draw takes the first sprite.
        if (!calc) {
            tileData.sprite = sprites[0].sprite;
        }

    }

}
