/*
 * Eases this object toward target plus offset after each frame's updates, covering
 * Time.fixedDeltaTime × smooth of the remaining gap, e.g. 0.02 × 10 = 20%.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CanvasFollower : MonoBehaviour
{
    [SerializeField]
    Transform target;
    [SerializeField]
    float smooth;
    [SerializeField]
    Vector3 offset;

    public void LateUpdate()
    {
        transform.position = Vector3.Lerp(transform.position
                            , target.position + offset, 
                            Time.fixedDeltaTime * smooth);
    }
}
