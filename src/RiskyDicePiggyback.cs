/*
 * Waits for the player's first interact press while near the RewardDice on the same object, then
 * reveals the hidden next tooltip two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RiskyDicePiggyback : MonoBehaviour
{
    public GameObject nextTooltip;

    RewardDice rewardDice;

    bool done;

    void Start()
    {
        rewardDice = GetComponent<RewardDice>();
        nextTooltip.SetActive(false);
    }

    void Update()
    {
        if (!done && rewardDice.playerNear && Input.GetButtonDown("Interact"))
        {
            // Set first so repeated presses never start a second coroutine.
            done = true;
            StartCoroutine(TimedEvent());
        }
    }

    IEnumerator TimedEvent()
    {
        print("EYYYYYYY MACARENA");
        yield return new WaitForSeconds(2f);
        nextTooltip.SetActive(true);
    }
}
