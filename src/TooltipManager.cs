/*
 * Forwards Next to whichever tooltip last registered itself as current.
 */
using UnityEngine;

public class TooltipManager : MonoBehaviour
{
    public TooltipCollider currentTooltip;

    public void Next()
    {
        currentTooltip.NextTooltip();
    }
}
