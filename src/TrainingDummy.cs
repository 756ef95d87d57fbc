/*
 * Fills the IEnemy contract for a target that never acts, fading its drop shadow in and easing its
 * sprite back toward its starting color each frame.
 */
using UnityEngine;

public class TrainingDummy : MonoBehaviour, IEnemy
{
    public EnemyType EnemyType => EnemyType.TrainingDummy;
    public LayerMask collisionMask;

    SpriteRenderer renderer, dropShadow;
    Color original;

    Vector3 lastDir, lastPos;

    void Start()
    {
        renderer = transform.Find("Sprite").GetComponent<SpriteRenderer>();
        original = renderer.color;

        dropShadow = transform.Find("DropShadow").GetComponent<SpriteRenderer>();
        // Starts fully transparent so ColorUpdate fades the shadow in to black.
        dropShadow.color = Color.clear;

        transform.rotation = Quaternion.identity;
    }

    void Update()
    {
        CooldownUpdate();
        ColorUpdate();
    }

    void CooldownUpdate()
    {

    }

    void ColorUpdate()
    {
        // At 100 frames per second the factor is 0.1, so each frame covers a tenth of the
        // remaining gap.
        dropShadow.color = Color.Lerp(dropShadow.color, Color.black, Time.deltaTime * 10f);
        renderer.color = Color.Lerp(renderer.color, original, Time.deltaTime * 10f);
    }

    public void AddToRoom(OnEnemyDeath onDeath)
    {
        
    }

    public void ActivateEnemy()
    {
        
    }

    public float GetDoT()
    {
        return 1f;
    }

    public void Kill()
    {
    }

    public void Upgrade()
    {
    }
}
