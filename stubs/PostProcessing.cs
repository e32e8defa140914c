// Stand-ins for the post-processing stack's PostProcessingBehaviour and the volumetric light
// asset's VolumetricLightRenderer: components that render nothing.
namespace UnityEngine.PostProcessing
{
    public class PostProcessingBehaviour : MonoBehaviour { }
}

public class VolumetricLightRenderer : UnityEngine.MonoBehaviour { }
