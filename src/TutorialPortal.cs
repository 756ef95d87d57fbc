/*
 * When the player enters the trigger, this plays the portal animation, hides the player's head,
 * freezes movement and aims the camera. It then slides the player to destination over 1.2 seconds
 * and hands off to TriggerTeleport with portalDest.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialPortal : MonoBehaviour
{
    public Transform destination;
    public Sprite LitSprite;

    public Transform portalDest;
    /// <summary>
    /// Set on entry and cleared only at the coroutine's end, so re-entering mid-teleport starts no
    /// second routine.
    /// </summary>
    private bool teleporting;
    private void OnTriggerEnter(Collider collision)
    {
        if (collision.CompareTag("Player") && !teleporting)
        {
            teleporting = true;
            StartCoroutine(TeleportRoutine());
        }
    }

    IEnumerator TeleportRoutine()
    {
        this.GetComponent<Animator>().Play("Active");
        Manager.GetPlayer.currentHead.hideHead = true;
        Manager.GetPlayer.canMove = false;
        Manager.GetCamera.TimedLook(2.2f, transform.position, 3);

        yield return new WaitForEndOfFrame();

        float time = 0;
        float maxTime = 1.2f;
        Transform player = Manager.GetPlayer.transform;
        Vector3 pos = player.position;

        while (time < maxTime)
        {
            // The start point is fixed, but destination is read each frame. The last step's
            // fraction stays just under 1.
            player.position = Vector3.Lerp(pos, destination.position, time / maxTime);
            time += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        Manager.GetPlayer.TriggerTeleport(1, portalDest);

        yield return new WaitForSeconds(1);

        Manager.GetPlayer.currentHead.hideHead = false;
        // Cleared one second after the handoff.
        teleporting = false;
    }

    private void Start()
    {
    }
}
