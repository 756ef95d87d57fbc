using UnityEngine;

public class Head : MonoBehaviour
{
    public DieAnimator dieAnimator;

    /// <summary>
    /// While true, the head's SpriteRenderer is not drawn.
    /// </summary>
    public bool hideHead;

    SpriteRenderer m_renderer;

    void Start()
    {
        m_renderer = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        m_renderer.enabled = !hideHead;
    }
}
