/*
 * Keeps the tooltip text field reachable through a static instance set in Awake, which
 * GetTooltipTextField needs first; Skip loads the level only on its second call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutorialManager : MonoBehaviour
{
    static TutorialManager m_instance;

    public Text m_tooltip;

    public TutorialManager()
    {

    }

    int confirmCounter;

    private void Awake()
    {
        m_instance = this;

        // Hides the panel containing the text until a tooltip shows it.
        m_tooltip.transform.parent.gameObject.SetActive(false);
    }

    public void Skip()
    {
        confirmCounter++;

        if (confirmCounter >= 2)
        {
            SceneManager.LoadScene("LevelTest");
        }
    }

    public static void ExitTutorial()
    {
        Manager.LoadLevel("LevelTest", true);
    }

    public static Text GetTooltipTextField()
    {
        return m_instance.m_tooltip;
    }
}
