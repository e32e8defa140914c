using UnityEngine;

public class CameraStabiliz : MonoBehaviour
{
    Vector3 stab;
    // Start is called before the first frame update
    void Start()
    {
        stab = new Vector3(0, 0, GameCamera.instance.minSize);
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Z follows minSize each physics step.
        stab.z = GameCamera.instance.minSize;

        transform.localPosition = stab;
        // Resetting rotation keeps the parent's spin from tilting this.
        transform.rotation = Quaternion.identity;
    }
}
