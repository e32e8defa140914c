/*
 * Applies GameSettings to this camera's post-processing and volumetric light components. Awake
 * subscribes to updateSettings and applies the settings once right away. Each later event then
 * enables or disables whichever of the two components exists.
 */
using UnityEngine;
using UnityEngine.PostProcessing;

public class PostProcesser : MonoBehaviour
{

    private PostProcessingBehaviour postProcess;
    private VolumetricLightRenderer volume;

    private void Awake()
    {
        postProcess = GetComponent<PostProcessingBehaviour>();
        volume = GetComponent<VolumetricLightRenderer>();
        GameSettings.Instance.updateSettings.AddListener(UpdateSettings);
        UpdateSettings();
    }

    private void UpdateSettings()
    {
        // Either component may be missing. The null checks skip it rather than failing.
        if (postProcess != null)
        {
            postProcess.enabled = GameSettings.Instance.postProcessing;
        }

        if (volume != null)
        {
            volume.enabled = GameSettings.Instance.volumetricLight;
        }
    }


}
