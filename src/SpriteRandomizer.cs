/*
 * Picks a sprite once at Start, puts it on this object's SpriteRenderer, then removes itself. By
 * default the pick is uniform over sprites. With trueRandom off it uses the same weighted draw as
 * RandomizedTile, over spriteContainers.
 */
using UnityEngine;

public class SpriteRandomizer : MonoBehaviour {

    public bool spriteCanBeNull;
    public Sprite[] sprites;
    public RandomSpriteContainer[] spriteContainers;
    public bool trueRandom = true;

    void Start() {
        // The int overload of Random.Range excludes its upper bound, so every index is valid; an
        // empty sprites array uses the first container instead.
        Sprite chosenSprite = sprites.Length <= 0 ? spriteContainers[0].sprite : sprites[Random.Range(0, sprites.Length)];

        if (!trueRandom) {
            float val = 0;
            
            for (int i = 0; i < spriteContainers.Length; i++) {
                val += spriteContainers[i].probability;
            }
            
            float mlt = spriteContainers.Length / val;
            float rnd = Random.Range(0f, spriteContainers.Length);
            val = 0;
            
            bool calc = false;
            
            for (int i = 0; i < spriteContainers.Length; i++) {
                
                if (rnd < val + spriteContainers[i].probability * mlt && rnd > val) {
                    chosenSprite = spriteContainers[i].sprite;
                    calc = true;
                    break;
                }
                
                val += spriteContainers[i].probability * mlt;

            }
            
            // The length check stops an empty container list from being indexed.
            if (!calc && spriteContainers.Length > 0) {
                chosenSprite = spriteContainers[0].sprite;
            }
        }


        // A null pick is written only when allowed; otherwise it logs and leaves the renderer's
        // sprite as it was.
        if (chosenSprite == null && spriteCanBeNull) {
            GetComponent<SpriteRenderer>().sprite = null;
        }
        else if (chosenSprite == null) {
            print("Error on: " + gameObject.name + ", sprite randomizer is null");
        }
        else {
            GetComponent<SpriteRenderer>().sprite = chosenSprite; 
        }
        
        // Destroys only this component, not the GameObject, so the chosen sprite stays.
        Destroy(this);
    }
}

/// <summary>
/// Probability is a relative weight normalized by the sum of all weights.
/// </summary>
[System.Serializable]
public struct RandomSpriteContainer {
    public Sprite sprite;
    [Range(0,1)] public float probability;
}
