using UnityEngine;

/// <summary>
/// Five degrees per frame, so speed depends on frame rate.
/// </summary>
public class Spinner : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Vector3.forward * 5);
    }
}
