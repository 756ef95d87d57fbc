/*
 * Leaves the tutorial when the player enters the trigger; ExitToScene loads any scene by name
 * instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Exit : MonoBehaviour
{
    void OnTriggerEnter(Collider collision)
    {
        if (collision.CompareTag("Player"))
        {
            TutorialManager.ExitTutorial();
        }
    }

    public void ExitToScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
