using System.Collections;
using UnityEngine;

public class Player : MonoBehaviour
{
    public Head currentHead;
    public float speed = 5f;
    public bool canMove = true;

    void Update()
    {
        if (canMove)
        {
            Vector3 input = new Vector3(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"), 0);
            transform.position += input * speed * Time.deltaTime;
        }
    }

    /// <summary>
    /// Puts the player at destination at once; it can move again after delay seconds.
    /// </summary>
    public void TriggerTeleport(float delay, Transform destination)
    {
        transform.position = destination.position;
        StartCoroutine(AllowMove(delay));
    }

    IEnumerator AllowMove(float delay)
    {
        yield return new WaitForSeconds(delay);
        canMove = true;
    }
}
