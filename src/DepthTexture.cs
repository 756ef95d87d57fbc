using UnityEngine;

/// <summary>
/// Runs in edit mode too, so the depth texture is also on in the Scene view.
/// </summary>
[ExecuteInEditMode]
public class DepthTexture : MonoBehaviour
{

    private Camera cam;

    // Start is called before the first frame update
    void Start()
    {
        // Needs a Camera on this same object.
        cam = GetComponent<Camera>();
        cam.depthTextureMode = DepthTextureMode.Depth;
    }
}
