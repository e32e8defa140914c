using UnityEngine;

/// <summary>
/// Follows the target that GameController.RetargetCamera gives it, in x and y.
/// </summary>
public class GameCamera : MonoBehaviour
{
    public static GameCamera instance;

    /// <summary>
    /// The distance CameraStabiliz keeps its child camera at.
    /// </summary>
    public float minSize;

    [HideInInspector]
    public Transform target;

    void Awake()
    {
        instance = this;
    }

    void LateUpdate()
    {
        if (target != null)
        {
            transform.position = new Vector3(target.position.x, target.position.y, transform.position.z);
        }
    }
}
