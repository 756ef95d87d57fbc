using UnityEngine;
using UnityEngine.SceneManagement;

public class Manager : MonoBehaviour
{
    static Manager m_instance;

    public Player m_player;
    public CameraController m_camera;

    /// <summary>
    /// The static accessors depend on m_instance, so they only work after this Awake.
    /// </summary>
    private void Awake()
    {
        m_instance = this;
    }

    public static Player GetPlayer => m_instance.m_player;

    public static CameraController GetCamera => m_instance.m_camera;

    /// <summary>
    /// With keepPlayer the player survives the load and goes on into the level.
    /// </summary>
    public static void LoadLevel(string levelName, bool keepPlayer)
    {
        if (keepPlayer)
        {
            DontDestroyOnLoad(m_instance.m_player.gameObject);
        }

        SceneManager.LoadScene(levelName);
    }
}
