/*
 * Once Fixer is called, rolls the player's current die, waits 0.7 seconds, reveals the next
 * tooltip, then destroys its own object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Event : MonoBehaviour
{
	public GameObject nextTooltip;

	void Start()
	{
		nextTooltip.SetActive(false);
	}

	public void Fixer()
	{
		StartCoroutine(RunEvent());
	}

	IEnumerator RunEvent()
	{
		Manager.GetPlayer.currentHead.dieAnimator.RollDie(0.5f, 5);

		yield return new WaitForSeconds(0.7f);

		nextTooltip.SetActive(true);

		Destroy(gameObject);
	}
}
