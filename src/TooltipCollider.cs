/*
 * Forms a chain of tooltips: entering the trigger fills the shared tooltip panel and registers
 * this object with its TooltipManager, and a button press or NextTooltip advances to the following
 * tooltip and destroys this one.
 */
using UnityEngine;
using UnityEngine.UI;

public class TooltipCollider : MonoBehaviour
{
    public string triggerButtonName;
    [TextArea(3, 10)] public string text;
    public int fontSize;
    public GameObject nextTooltip;

    bool active;

    void Start()
    {
        // Hides the next tooltip and, one step further, that tooltip's own next tooltip, so only
        // the first in a chain starts visible.
        if (nextTooltip != null)
        {
            if (nextTooltip.GetComponent<Event>() != null && nextTooltip.GetComponent<Event>().nextTooltip != null)
            {
                nextTooltip.GetComponent<Event>().nextTooltip.SetActive(false);
            }
            else if (nextTooltip.GetComponent<TooltipCollider>() != null && nextTooltip.GetComponent<TooltipCollider>().nextTooltip != null)
            {
                nextTooltip.GetComponent<TooltipCollider>().nextTooltip.SetActive(false);
            }
            nextTooltip.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.CompareTag("Player"))
        {
            TutorialManager.GetTooltipTextField().transform.parent.gameObject.SetActive(true);
            TutorialManager.GetTooltipTextField().text = text;
            TutorialManager.GetTooltipTextField().fontSize = fontSize;
            // Registered so the panel's TooltipManager.Next can advance this tooltip.
            TutorialManager.GetTooltipTextField().transform.parent.GetComponent<TooltipManager>().currentTooltip = this;
            active = true;
        }
    }

    void Update()
    {
        // An empty button name means the tooltip can only be advanced through NextTooltip.
        if (active && triggerButtonName != string.Empty && Input.GetButtonDown(triggerButtonName))
        {
            TutorialManager.GetTooltipTextField().transform.parent.gameObject.SetActive(false);
            NextTooltip();
        }
    }

    public void NextTooltip()
    {
        if (nextTooltip != null)
        {
            nextTooltip.SetActive(true);
            // An Event on the next tooltip starts its timed sequence right away.
            if (nextTooltip.GetComponent<Event>() != null)
            {
                nextTooltip.GetComponent<Event>().Fixer();
            }
        }
        
        Destroy(gameObject);
    }
}
