using UnityEngine;

public class RewardDice : MonoBehaviour
{
    /// <summary>
    /// True while the player is inside this object's trigger.
    /// </summary>
    public bool playerNear;

    void OnTriggerEnter(Collider collision)
    {
        if (collision.CompareTag("Player"))
        {
            playerNear = true;
        }
    }

    void OnTriggerExit(Collider collision)
    {
        if (collision.CompareTag("Player"))
        {
            playerNear = false;
        }
    }
}
